/*
 * Turns a training file into maximum-entropy training events one line at a time. Each line is a
 * sentence of space-separated tokens whose fields are split on '|', with one field chosen as the
 * word form and another as the tag. Every token becomes a TrainingEvent whose outcome is its tag
 * and whose context comes from the context generator. Events for the current line are buffered,
 * and the next line is loaded only when the last buffered event is handed out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SharpEntropy;

namespace Nlp.Tagger
{
    public class FactoredEventReader : ITrainingEventReader
    {
        char[] separators = new char[] { '|' };
        private TextReader mTextReader;
        private IPosContextGenerator mContextGenerator;

        private List<TrainingEvent> mEventList = new List<TrainingEvent>();
        private int mCurrentEvent = 0;

        private int mWfFactor = 0;
        private int mTagFactor = 1;

        public FactoredEventReader(StreamReader data, IPosContextGenerator contextGenerator, int wfFactor, int tagFactor)
        {
            mContextGenerator = contextGenerator;
            mWfFactor = wfFactor;
            mTagFactor = tagFactor;

            mTextReader = data;

            // Loads the first line up front so HasNext is true right after construction when the
            // file has data.
            string line = mTextReader.ReadLine();
            if (line != null)
            {
                AddEvents(line);
            }
        }

        private void AddEvents(string line)
        {
            line = Util.convertSgmlToUtf8(line.Trim());
            Span[] spans = Util.readSpans(line, new string[] { "lemma", "ctag" });
            string[] tokens = line.Split(' ');
            List<string> wfs = new List<string>();
            List<string> tags = new List<string>();
            foreach (string token in tokens)
            {
                string[] tokenData = token.Split(separators);
                wfs.Add(tokenData[mWfFactor]);
                tags.Add(tokenData[mTagFactor]);
            }

            List<string> prevTags = new List<string>();

            // prevTags grows after each event, so the context for token i sees only the true tags
            // of tokens 0 to i-1.
            for (int i = 0; i < wfs.Count; i++)
            {
                string[] context = mContextGenerator.GetContext(i, wfs.ToArray(), prevTags.ToArray(), spans);
                TrainingEvent ev = new TrainingEvent(tags[i], context);
                prevTags.Add(tags[i]);
                mEventList.Add(ev);
            }
        }

        /// <summary>
        /// Callers must check HasNext first, because the buffer is indexed without a bound check.
        /// </summary>
        public TrainingEvent ReadNextEvent()
        {
            TrainingEvent theEvent = mEventList[mCurrentEvent];

            mCurrentEvent++;
            // this test serves to move to the next line once the
            // data from the current line has all been processed.
            if (mEventList.Count == mCurrentEvent)
            {
		        mCurrentEvent = 0;
		        mEventList.Clear();
                string line = mTextReader.ReadLine();
                if (line != null)
                {
                    AddEvents(line);
                }
            }

            return theEvent;
        }

        public bool HasNext()
        {
            return (mCurrentEvent < mEventList.Count);
        }
    }
}
