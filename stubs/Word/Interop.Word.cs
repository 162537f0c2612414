// Stand-in for Microsoft.Office.Interop.Word: the document model the add-in calls, one document
// whose text the host window shows.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
    public class Application
    {
        private Document activeDocument = new Document();
        private Selection selection;

        public Application()
        {
            selection = new Selection(activeDocument);
        }

        public Document ActiveDocument
        {
            get { return activeDocument; }
        }

        public Selection Selection
        {
            get { return selection; }
        }
    }

    public class Document
    {
        /// <summary>
        /// The text starts empty and keeps whatever line ends it is given, whereas a Word document
        /// always ends in a paragraph mark and ends its paragraphs with a lone \r.
        /// </summary>
        private string text = "";

        /// <summary>
        /// Raised whenever the text changes through a Range.
        /// </summary>
        internal event EventHandler Changed;

        internal string Text
        {
            get { return text; }
            set { text = value; }
        }

        public Sentences Sentences
        {
            get { return new Sentences(this, 0, text.Length); }
        }

        /// <summary>
        /// Start and End must be boxed ints here, so a missing argument fails the cast; Word takes
        /// a missing argument as the document's start or end.
        /// </summary>
        public Range Range(ref object Start, ref object End)
        {
            return new Range(this, (int)Start, (int)End);
        }

        internal void Replace(int start, int end, string replacement)
        {
            text = text.Substring(0, start) + replacement + text.Substring(end);
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    public class Range
    {
        private Document document;
        private int start;
        private int end;

        internal Range(Document document, int start, int end)
        {
            this.document = document;
            this.start = start;
            this.end = end;
        }

        public int Start
        {
            get { return start; }
        }

        public int End
        {
            get { return end; }
        }

        public string Text
        {
            get { return document.Text.Substring(start, end - start); }
            set
            {
                // Other Ranges and the Selection keep their old offsets after this replace,
                // whereas Word shifts the ranges that follow an edit.
                document.Replace(start, end, value);
                end = start + value.Length;
            }
        }
    }

    public class Selection
    {
        private Document document;

        internal Selection(Document document)
        {
            this.document = document;
        }

        internal int Start;
        internal int End;

        public Range Range
        {
            get { return new Range(document, Start, End); }
        }

        /// <summary>
        /// The sentences the selection touches, whole.
        /// </summary>
        public Sentences Sentences
        {
            get { return new Sentences(document, Start, End); }
        }
    }

    /// <summary>
    /// The sentences touching [from, to), numbered from 1. As in Word, a sentence ends after . ! ?
    /// with the spaces and the line end that follow, or at a line end.
    /// </summary>
    public class Sentences
    {
        private List<Range> sentences = new List<Range>();

        internal Sentences(Document document, int from, int to)
        {
            string text = document.Text;
            int start = 0;
            int i = 0;
            while (start < text.Length)
            {
                char c = text[i++];
                if (".!?".IndexOf(c) >= 0)
                {
                    while (i < text.Length && ".!?".IndexOf(text[i]) >= 0)
                        i++;
                    while (i < text.Length && text[i] == ' ')
                        i++;
                    if (i < text.Length && text[i] == '\r')
                        i++;
                    if (i < text.Length && text[i] == '\n')
                        i++;
                }
                else if (c == '\r' && i < text.Length && text[i] == '\n')
                    i++;
                if (".!?\r\n".IndexOf(c) >= 0 || i == text.Length)
                {
                    if (i > from && start <= Math.Max(from, to - 1))
                        sentences.Add(new Range(document, start, i));
                    start = i;
                }
            }
        }

        public int Count
        {
            get { return sentences.Count; }
        }

        public Range this[int index]
        {
            get { return sentences[index - 1]; }
        }
    }
}
