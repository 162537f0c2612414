/*
 * Stores phrases as a character tree, where each node maps the next character to a child node and
 * a node with a non-null category marks the end of a stored phrase. Add walks a phrase one
 * character at a time from the node it is called on, creating any missing children, then sets the
 * category on the last node. Match walks the same path for a text and reports each prefix length
 * that lands on a marked node. The dictionary members pass straight through to the child map.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Nlp
{
    public class CharEntry : IDictionary<char, CharEntry>
    {
        #region Static members
        public static string END = "<END>";
        #endregion

        #region Fields
        /// <summary>
        /// Children keyed by the character that follows this node's path from the root.
        /// </summary>
        Dictionary<char, CharEntry> branches;
        double score;
        /// <summary>
        /// Non-null means the path to this node is a stored phrase; Match checks only this and
        /// never reads Score.
        /// </summary>
        string category;
        #endregion

        #region Constructors
        public CharEntry()
            : this(null)
        {
        }

        public CharEntry(string category)
            : this(category, 0)
        {
        }

        public CharEntry(string category, double score)
        {
            branches = new Dictionary<char, CharEntry>();
            this.category = category;
            this.score = score;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Get/Set the score of the current leaf
        /// </summary>    
        public double Score
        {
            get
            {
                return score;
            }
            set
            {
                score = value;
            }
        }

        /// <summary>
        /// Get or Set the category of the current branch
        /// </summary>
        public string Category
        {
            get
            {
                return category;
            }
            set
            {
                category = value;
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Matches a whole List. 
        /// </summary>
        /// <param name="phrase"></param>
        /// <returns>The lengths of the leading parts of the phrase that end on an entry with a category</returns>
        public int[] Match(string phrase)
        {
            // Lengths come out in ascending order because i only grows. With "ab" and "abcd"
            // stored, matching "abcx" gives [2]: b reaches a marked node, c is unmarked, and x has
            // no child, so the loop stops.
            List<int> matches = new List<int>();
            CharEntry cur = this;            
            int i = 0;
            for (int a = 0; a < phrase.Length; a++)
            {
                char ch = phrase[a];
                // The check guards the indexer, which throws on a missing key; the first unknown
                // character ends the walk, since no longer prefix can be stored.
                if (cur.ContainsKey(ch))
                    cur = cur[ch];
                else
                {
                    break;
                }
                i++;
                // The check comes after the step, so the starting node is never reported and
                // length 0 never appears, even if an empty phrase was added.
                if (cur.category != null)
                {                    
                    matches.Add(i);
                }
            }
            return matches.ToArray();
        }

        /// <summary>
        /// Phrases added without a category get END, so their end node is non-null and Match
        /// reports them.
        /// </summary>
        public void Add(string phrase)
        {
            Add(phrase, END);
        }

        public void Add(string phrase, string category)
        {
            CharEntry cur = this;
            for (int i = 0; i < phrase.Length; i++)
            {
                char c = phrase[i];
                if (cur.ContainsKey(c))
                    cur = cur[c];
                else
                {
                    CharEntry child = new CharEntry();
                    cur.Add(c, child);
                    cur = child;
                }
            }
            // Adding a phrase whose end node is already marked replaces its category and writes
            // the phrase with its new category to debug output.
            if (cur.category != null)
                Debug.WriteLine(phrase + " " + category);
            cur.category = category;
           
        }

        #endregion

        #region dictionary
        /// <summary>
        /// Throws as Dictionary.Add does when the key is already present, whereas the indexer
        /// setter replaces the entry.
        /// </summary>
        public void Add(char key, CharEntry value)
        {
            branches.Add(key, value);
        }

        public bool ContainsKey(char key)
        {
            return branches.ContainsKey(key);
        }

        public ICollection<char> Keys
        {
            get { return branches.Keys; }
        }

        public bool Remove(char key)
        {
            return branches.Remove(key);
        }

        public bool TryGetValue(char key, out CharEntry value)
        {
            return branches.TryGetValue(key, out value);
        }

        public ICollection<CharEntry> Values
        {
            get { return branches.Values; }
        }

        public CharEntry this[char key]
        {
            get
            {
                return branches[key];
            }
            set
            {
                branches[key] = value;
            }
        }

        public void Add(KeyValuePair<char, CharEntry> item)
        {
            branches.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            branches.Clear();
        }

        public bool Contains(KeyValuePair<char, CharEntry> item)
        {
            return this.branches.ContainsKey(item.Key);
        }

        public void CopyTo(KeyValuePair<char, CharEntry>[] array, int arrayIndex)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int Count
        {
            get { return branches.Count; }
        }

        public bool IsReadOnly
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public bool Remove(KeyValuePair<char, CharEntry> item)
        {
            return this.branches.Remove(item.Key);
        }

        public IEnumerator<KeyValuePair<char, CharEntry>> GetEnumerator()
        {
            return branches.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return branches.GetEnumerator();
        }

        private void CheckCollection()
        {
            if (branches == null)
                branches = new Dictionary<char, CharEntry>();
        }

        #endregion
    }
}
