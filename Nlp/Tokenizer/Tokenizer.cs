/*
 * Splits text into spans with character offsets, using word boundaries and two dictionaries loaded
 * at construction. The constructors read list resources (split, abbrev, merge, punct) into a
 * character trie and term resources into a word trie. The source can be a zip held in memory, a
 * directory or a zip file on disk. Tokenize makes four passes: a character scan that cuts tokens
 * and prefers trie matches, a join of letter-hyphen-letter triples, a merge of span runs that form
 * a known term, and a shift of offsets back past stripped HTML tags.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using SharpEntropy;
using ICSharpCode.SharpZipLib.Zip;

namespace Nlp.Tokenizer
{
    public class Tokenizer
    {
        /// <summary>
        /// Matches one whitespace, punctuation or symbol character; LoadFile stores a list entry
        /// only when the entry contains one, so purely alphabetic entries never reach the character
        /// trie.
        /// </summary>
        private Regex problematic;
        private Regex whitespace_tok;
        private Regex onlyLetters;
        /// <summary>
        /// Tokenize asks this trie for the lengths of stored entries that begin at the current scan
        /// position.
        /// </summary>
        private CharEntry rootChar;
        /// <summary>
        /// Holds multiword terms as lowercase word sequences; Tokenize asks it how many of the
        /// following tokens form a known term.
        /// </summary>
        private StringEntry rootString;
        bool normalized = false;
        
        public Tokenizer(byte[] tokenizerRes, bool normalize)
        {
            normalized = normalize;

            problematic = new Regex(@"[\s\p{P}\p{S}]", RegexOptions.Compiled);
            whitespace_tok = new Regex(@"\S+", RegexOptions.Multiline | RegexOptions.Compiled);
            // Letters only, including the listed diacritic letters, in either case; decides
            // whether the spans around a hyphen may be joined.
            onlyLetters = new Regex(@"^[a-zăîşţâ]+$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            rootChar = new CharEntry();
            rootString = new StringEntry();

            // Entries are handled in the order the archive stores them, and names outside the two
            // groups are skipped.
            ZipInputStream zipInput = new ZipInputStream(new MemoryStream(tokenizerRes));
            zipInput.Password = "ZIP_PASSWORD_PLACEHOLDER";
            ZipEntry entry;

            while ((entry = zipInput.GetNextEntry()) != null)
            {
                switch (entry.Name)
                {
                    case "split":
                    case "abbrev":
                    case "merge":
                    case "punct":
                        LoadFile(new StreamReader(zipInput));
                        break;
                    case "location":
                    case "organization":
                    case "country":
                    case "city":
                    case "company":
                    case "terms":
                        LoadTermsFile(new StreamReader(zipInput));
                        break;
                }
            }
        }

        public Tokenizer(string tokenizerRes)
            : this(tokenizerRes, false)
        {
        }

        public Tokenizer(string tokenizerRes, bool normalize)
        {
            normalized = normalize;

            problematic = new Regex(@"[\s\p{P}\p{S}]", RegexOptions.Compiled);
            whitespace_tok = new Regex(@"\S+", RegexOptions.Multiline | RegexOptions.Compiled);
            onlyLetters = new Regex(@"^[a-zăîşţâ]+$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            rootChar = new CharEntry();
            rootString = new StringEntry();

            // A directory must hold split, abbrev, merge and punct, since opening a missing file
            // throws; the six term files are loaded only when present. Any other path is read as a
            // zip archive.
            if (Directory.Exists(tokenizerRes))
            {
                StreamReader reader;
                reader = new StreamReader(tokenizerRes + Path.DirectorySeparatorChar + "split");
                LoadFile(reader);
                reader.Close();
                reader = new StreamReader(tokenizerRes + Path.DirectorySeparatorChar + "abbrev");
                LoadFile(reader);
                reader.Close();
                reader = new StreamReader(tokenizerRes + Path.DirectorySeparatorChar + "merge");
                LoadFile(reader);
                reader.Close();
                reader = new StreamReader(tokenizerRes + Path.DirectorySeparatorChar + "punct");
                LoadFile(reader);
                reader.Close();
                if (File.Exists(tokenizerRes + Path.DirectorySeparatorChar + "location"))
                {
                    reader = new StreamReader(tokenizerRes + Path.DirectorySeparatorChar + "location");
                    LoadTermsFile(reader);
                    reader.Close();
                }
                if (File.Exists(tokenizerRes + Path.DirectorySeparatorChar + "organization"))
                {
                    reader = new StreamReader(tokenizerRes + Path.DirectorySeparatorChar + "organization");
                    LoadTermsFile(reader);
                    reader.Close();
                }
                if (File.Exists(tokenizerRes + Path.DirectorySeparatorChar + "country"))
                {
                    reader = new StreamReader(tokenizerRes + Path.DirectorySeparatorChar + "country");
                    LoadTermsFile(reader);
                    reader.Close();
                }
                if (File.Exists(tokenizerRes + Path.DirectorySeparatorChar + "city"))
                {
                    reader = new StreamReader(tokenizerRes + Path.DirectorySeparatorChar + "city");
                    LoadTermsFile(reader);
                    reader.Close();
                }
                if (File.Exists(tokenizerRes + Path.DirectorySeparatorChar + "company"))
                {
                    reader = new StreamReader(tokenizerRes + Path.DirectorySeparatorChar + "company");
                    LoadTermsFile(reader);
                    reader.Close();
                }
                if (File.Exists(tokenizerRes + Path.DirectorySeparatorChar + "terms"))
                {
                    reader = new StreamReader(tokenizerRes + Path.DirectorySeparatorChar + "terms");
                    LoadTermsFile(reader);
                    reader.Close();
                }
            }
            else
            {
                // Each call opens the archive again and scans every entry; a name absent from the
                // archive loads nothing.
                SwitchBoard(tokenizerRes, "split");
                SwitchBoard(tokenizerRes, "abbrev");
                SwitchBoard(tokenizerRes, "merge");
                SwitchBoard(tokenizerRes, "punct");
                SwitchBoard(tokenizerRes, "location");
                SwitchBoard(tokenizerRes, "organization");
                SwitchBoard(tokenizerRes, "country");
                SwitchBoard(tokenizerRes, "city");
                SwitchBoard(tokenizerRes, "company");
                SwitchBoard(tokenizerRes, "terms");
            }
       }

       private void SwitchBoard(string resPath, string file)
       {
            using (ZipInputStream zipInput = new
 ZipInputStream(File.OpenRead(resPath)))
            {
                zipInput.Password = "ZIP_PASSWORD_PLACEHOLDER";
                ZipEntry entry;
                StreamReader reader;
                while ((entry = zipInput.GetNextEntry()) != null)
                {
                    if (entry.IsFile && entry.Name == file)
                    {
                        reader = new StreamReader(zipInput);
                        switch (file)
                        {
                            case "split":
                            case "abbrev":
                            case "merge":
                            case "punct":
                                LoadFile(reader);
                                break;
                            case "location":
                            case "organization":
                            case "country":
                            case "city":
                            case "company":
                            case "terms":
                                LoadTermsFile(reader);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the first tab-separated field of each line, with SGML entities converted and
        /// underscores read as spaces, only when it has more than one word. Lines starting with
        /// '#', blank lines and lines containing a tab followed by '&gt;' are skipped. Example:
        /// 'New_York\tcity' is stored as ['new','york'], while 'Paris' is dropped.
        /// </summary>
        private void LoadTermsFile(StreamReader rdr)
        {
            String line;
            while ((line = rdr.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.StartsWith("#") ||
                    line.Trim() == string.Empty ||
                    line.Contains("\t>")) continue;
                string[] tokens = line.Split('\t');
                string term = Util.convertSgmlToUtf8(tokens[0]).Replace('_', ' ');
                if (normalized) term = Util.makeNoDiac(term);
                if (term.Contains(" "))
                {
                    string[] words = term.ToLowerInvariant().Split(' ');
                    rootString.Add(words);
                }
            }
        }
        
        /// <summary>
        /// Uses the same line filtering as LoadTermsFile, but keeps the entry's case and stores it
        /// only when problematic matches it: 'etc.' is kept, 'etc' is not.
        /// </summary>
        private void LoadFile(StreamReader rdr)
        {
            String line;
            while ((line = rdr.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.StartsWith("#") ||
                    line.Trim() == string.Empty ||
                    line.Contains("\t>")) continue;
                string[] tokens = line.Split('\t');
                string term = Util.convertSgmlToUtf8(tokens[0]).Replace('_', ' ');
                if (normalized) term = Util.makeNoDiac(term);
                if (problematic.IsMatch(term)) rootChar.Add(term);
            }
        }
        
        enum TokStates
        {
            START, END, WORD, SPACE, HYPHEN, QUOTE, OTHER
        };

        /// <summary>
        /// Positions outside the text give START or END, so callers can probe start - 1 and start +
        /// length without bounds checks.
        /// </summary>
        private TokStates GetState(string text, int pos)
        {
            TokStates state = TokStates.OTHER;
            if (pos >= text.Length) state = TokStates.END;
            else if (pos < 0) state = TokStates.START;
            else
            {
                char c = text[pos];
                if (Char.IsLetterOrDigit(c)) state = TokStates.WORD;
                else if (Char.IsWhiteSpace(c)) state = TokStates.SPACE;
                else if (c == '-') state = TokStates.HYPHEN;
                else if (c == '\'') state = TokStates.QUOTE;
            }
            return state;
        }
        
        /// <summary>
        /// Index ends up shifted past the stripped markup, while Length and Text stay those of the
        /// stripped text.
        /// </summary>
        public Span[] Tokenize(String text)
        {
            text = Util.normalizeDiac(Util.convertSgmlToUtf8(text));
            List<Pair<int, int>> removedTagsPositions;
            text = Util.skipHtmlMarkup(text, out removedTagsPositions);

            List<Span> spans = new List<Span>();
            // start is the scan position and lastEnd the first character of the token being built;
            // a hyphen or apostrophe skipped between them ends up at the front of the next emitted
            // span.
            int start = 0;
            int lastEnd = 0;
            // Trie lookups run on this lowered copy, and the scan uses its offsets as offsets into
            // text.
            string lowerText = text.ToLowerInvariant();
            TokStates state = TokStates.OTHER;
            TokStates prevState, nextState;
            while (start < text.Length)
            {
                state = GetState(text, start);

                // see if it's a char regexp match
                int charMatchLength = 0;
                prevState = GetState(text, start - 1);
                nextState = GetState(text, start + 1);

                // Trie matches are not tried on spaces or inside a word, so a stored entry cannot
                // start in the middle of a word.
                if (state != TokStates.SPACE &&
                    !(prevState == TokStates.WORD && state == TokStates.WORD))
                {
                    int[] matchLens = rootChar.Match(lowerText.Substring(start));
                    // Lengths are tried from the last one backward, and the first one accepted is
                    // the first whose last character and the character after it are not both
                    // letters or digits. A match that would cut a word in two is refused. Example:
                    // for 'etc. x', length 4 ends with '.' before a space and is taken.
                    for (int j = matchLens.Length - 1; j >= 0; j--)
                    {
                        TokStates checkNextState = GetState(text, start + matchLens[j]);
                        TokStates checkPrevState = GetState(text, start + matchLens[j] - 1);
                        if (!(checkPrevState == TokStates.WORD && checkNextState == TokStates.WORD))
                        {
                            charMatchLength = matchLens[j];
                            break;
                        }
                    }
                }
                if (state == TokStates.SPACE)
                {
                    start++;
                    lastEnd = start;
                }
                else if (charMatchLength > 0)
                {
                    Span span = new Span(text.Substring(start, charMatchLength));
                    span.Index = start;
                    span.Length = charMatchLength;
                    spans.Add(span);
                    start += charMatchLength;
                    lastEnd = start;
                }
                else if (state == TokStates.WORD)
                {
                    // A word ends when the next character is not a letter or digit, and its span
                    // runs from lastEnd. Example: 'ab-cd' with no trie match on '-' gives the
                    // spans 'ab' and '-cd'.
                    if (nextState != TokStates.WORD)
                    {
                        Span span = new Span(text.Substring(lastEnd, start - lastEnd + 1));
                        span.Index = lastEnd;
                        span.Length = start - lastEnd + 1;
                        spans.Add(span);
                        start++;
                        lastEnd = start;
                    }
                    else start++;
                }
                else if (state == TokStates.HYPHEN || state == TokStates.QUOTE)
                {
                    // A hyphen or apostrophe next to a letter or digit stays in the running token;
                    // one standing alone ends it and is kept as its last character.
                    if (nextState != TokStates.WORD && prevState != TokStates.WORD)
                    {
                        Span span = new Span(text.Substring(lastEnd, start - lastEnd + 1));
                        span.Index = lastEnd;
                        span.Length = start - lastEnd + 1;
                        spans.Add(span);
                        start++;
                        lastEnd = start;
                    }
                    else start++;
                }
                else
                {
                    // A character missing from the char list ends the running token and is kept
                    // as its last character, as a word takes in what was skipped before it.
                    Span span = new Span(text.Substring(lastEnd, start - lastEnd + 1));
                    span.Index = lastEnd;
                    span.Length = start - lastEnd + 1;
                    spans.Add(span);
                    start++;
                    lastEnd = start;
                }
            }

            // merge compound words
            Span prev = null;
            Span curr = null;
            Span next = null;
            start = 0;
            // Joins a lone '-' span with the letter-only spans touching it on each side; a lone
            // '-' appears only when the character trie matched it. After a join the merged span
            // becomes prev and start stays put, so the merged text, which holds '-', fails
            // onlyLetters on the next check. Example: 'ab', '-', 'cd' at 0, 2, 3 become 'ab-cd' at
            // 0 with length 5.
            while (start < spans.Count - 1)
            {
                curr = spans[start];
                next = spans[start + 1];
                if (prev != null &&
                    curr.Text == "-" && 
                    curr.Index == prev.Index + prev.Length &&
                    curr.Index + curr.Length == next.Index &&
                    onlyLetters.Match(prev.Text).Success &&
                    onlyLetters.Match(next.Text).Success)
                {
                    int combinedLength = prev.Length + curr.Length + next.Length;
                    Span span = new Span(text.Substring(prev.Index, combinedLength));
                    span.Index = prev.Index;
                    span.Length = combinedLength;
                    // prev is non-null only after one step, so start - 1 is at least 0, and the
                    // loop bound keeps next in range.
                    spans.RemoveRange(start - 1, 3);
                    spans.Insert(start - 1, span);
                    Debug.WriteLine(span.Text);
                    prev = span;
                }
                else
                {
                    prev = curr;
                    start++;
                }
            }

            // match more complex non-regex tokens
            List<Span> finalSpans = new List<Span>();
            List<string> tokens = new List<string>();
            foreach (Span span in spans)
            {
                tokens.Add(span.Text.ToLowerInvariant());
            }
            start = 0;
            // At each position the word trie sees every remaining token, and the largest word
            // count it returns decides how many spans collapse into one. Example: 'New' (0,3) and
            // 'York' (4,4) with 'new york' stored give one span at 0 of length 8.
            while (start < tokens.Count)
            {
                string[] remainTokens = new string[tokens.Count - start];
                tokens.CopyTo(start, remainTokens, 0, tokens.Count - start);
                int[] matchWords = rootString.Match(remainTokens);
                if (matchWords.Length > 0)
                {
                    int wordCount = matchWords[0];
                    for (int i = 1; i < matchWords.Length; i++)
                        if (wordCount < matchWords[i]) wordCount = matchWords[i];
                    // Offset and length span from the first to the last span, gaps included, but
                    // the text is the span texts joined by single spaces and can differ from the
                    // source between tokens.
                    int startOffset = spans[start].Index;
                    int lengthFound = spans[start + wordCount - 1].Index + 
                        spans[start + wordCount - 1].Length - 
                        startOffset;
                    StringBuilder foundTokens = new StringBuilder();
                    for (int i = start; i < start + wordCount; i++)
                    {
                        foundTokens.AppendFormat("{0} ", spans[i].Text);
                    }
                    Span span = new Span(startOffset, lengthFound, foundTokens.ToString().Trim());
                    finalSpans.Add(span);
                    start += wordCount;
                }
                else
                {
                    finalSpans.Add(spans[start]);
                    start++;
                }
            }
            spans = finalSpans;
            // Walks the spans and the removed-tag records together and assumes both ascend. Each
            // tag recorded at or before a span's index adds its length to a running shift, which
            // applies to that span and all later ones. Example: one tag of length 3 recorded at 0
            // moves a span at index 0 to 3.
            int tagsLength = 0;
            int matchedTag = 0;
            for (int i = 0; i < spans.Count; i++)
            {
                while (matchedTag < removedTagsPositions.Count && 
                    spans[i].Index >= removedTagsPositions[matchedTag].FirstValue)
                {
                    tagsLength += removedTagsPositions[matchedTag].SecondValue;
                    matchedTag++;
                }
                spans[i].Index += tagsLength;
            }
            return spans.ToArray();
        }
    }
}
