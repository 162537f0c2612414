using System.Collections.Generic;

namespace Nlp
{
    /// <summary>
    /// The word-level twin of CharEntry: a trie over word sequences, marking where a stored term
    /// ends.
    /// </summary>
    public class StringEntry
    {
        Dictionary<string, StringEntry> branches = new Dictionary<string, StringEntry>();
        bool end;

        public void Add(string[] words)
        {
            StringEntry cur = this;
            foreach (string word in words)
            {
                StringEntry next;
                if (!cur.branches.TryGetValue(word, out next))
                {
                    next = new StringEntry();
                    cur.branches.Add(word, next);
                }
                cur = next;
            }
            cur.end = true;
        }

        /// <returns>The lengths, in words, of the stored terms that start the sequence, in
        /// ascending order</returns>
        public int[] Match(string[] words)
        {
            List<int> matches = new List<int>();
            StringEntry cur = this;
            for (int i = 0; i < words.Length && cur.branches.TryGetValue(words[i], out cur); i++)
            {
                if (cur.end)
                    matches.Add(i + 1);
            }
            return matches.ToArray();
        }
    }
}
