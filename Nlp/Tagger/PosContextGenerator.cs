using System;
using System.Collections.Generic;

namespace Nlp.Tagger
{
    /// <summary>
    /// Features of a word for tagging and training alike: the word lower-cased (and without
    /// diacritics when built to normalize), its last letters, the neighbouring words and the two
    /// previous tags.
    /// </summary>
    public class PosContextGenerator : IPosContextGenerator
    {
        private bool normalized;

        public PosContextGenerator(bool normalize)
        {
            normalized = normalize;
        }

        public string[] GetContext(int position, object[] tokens, string[] previousTags, object[] additionalContext)
        {
            string word = Word(tokens, position);
            List<string> features = new List<string>();
            features.Add("default");
            features.Add("w=" + word);
            for (int i = 1; i <= 3 && i < word.Length; i++)
                features.Add("s" + i + "=" + word.Substring(word.Length - i));
            features.Add("pw=" + Word(tokens, position - 1));
            features.Add("nw=" + Word(tokens, position + 1));
            string tag1 = position > 0 ? previousTags[position - 1] : "*BOS*";
            string tag2 = position > 1 ? previousTags[position - 2] : "*BOS*";
            features.Add("t1=" + tag1);
            features.Add("t2=" + tag2 + "," + tag1);
            return features.ToArray();
        }

        private string Word(object[] tokens, int position)
        {
            if (position < 0)
                return "*BOS*";
            if (position >= tokens.Length)
                return "*EOS*";
            string word = tokens[position].ToString().ToLowerInvariant();
            return normalized ? Util.makeNoDiac(word) : word;
        }
    }
}
