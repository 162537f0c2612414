/*
 * Loads a table from text, one word per line followed by its tags, and answers lookups by exact
 * word, optionally lowercasing the query.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace Nlp.Tagger
{
    public class PosLookupList
    {
        private Dictionary<string, string[]> mDictionary;
        private bool mIsCaseSensitive;

        public PosLookupList(string file)
            : this(file, true)
        {
        }

        /// <summary>
        /// The file is read as UTF-8.
        /// </summary>
        public PosLookupList(string file, bool caseSensitive)
            : this(new StreamReader(file, Encoding.UTF8), caseSensitive)
        {
        }

        public PosLookupList(StreamReader reader, bool caseSensitive)
        {
            mDictionary = new Dictionary<string, string[]>();
            mIsCaseSensitive = caseSensitive;
            for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
            {
                // The split is on single spaces or tabs, so two separators in a row yield an empty
                // tag. "run VB NN" stores [VB, NN] under run, and a blank line stores an empty key
                // with no tags.
                string[] tokens = line.Trim().Split(new char[] { ' ', '\t' });
                string[] posTags = new string[tokens.Length - 1];
                for (int i = 0, t = tokens.Length - 1; i < t; i++)
                {
                    posTags[i] = tokens[i + 1];
                }
                // Indexer assignment lets a later line for the same word replace the earlier one.
                mDictionary[tokens[0]] = posTags;
            }
            // The reader has been read to its end, so it is closed here.
            reader.Close();
        }

        public virtual string[] GetTags(string word)
        {
            // Only the query is lowercased, because keys are stored as read, so in
            // case-insensitive mode only the file's lowercase keys can match.
            if (!mIsCaseSensitive)
            {
                word = word.ToLower(System.Globalization.CultureInfo.InvariantCulture);
            }
            if (mDictionary.ContainsKey(word))
            {
                return mDictionary[word];
            }
            else
            {
                return null;
            }
        }
    }
}
