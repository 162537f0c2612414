/*
 * Provides text units that carry open-ended annotations: Annotation maps category names to values
 * of any type beside a text, and Span adds the unit's index and length. Pipeline stages pass
 * results to each other through these categories, such as "wfs", "msd", "ctag" and "spelled".
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace Nlp
{
    public class Annotation
    {
        protected Dictionary<string, object> annotations = new Dictionary<string, object>();
        protected string text;
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        public Annotation(string text)
        {
            this.text = text;
        }
 	
        /// <summary>
        /// Reading a missing category yields null, so an absent category and one stored as null
        /// look the same; writing replaces any earlier value under that category.
        /// </summary>
        public object this[string category]
        {
            get
            {
                if (annotations.ContainsKey(category))
                    return (annotations[category]);
                else
                    return (null);
            }
            set
            {
                if (annotations.ContainsKey(category))
                    annotations.Remove(category);
                annotations.Add(category, value);
            }
        }
        /// <summary>
        /// For example, text "casa" with "ctag" set to "N" and "ctag-score" set to 0.9 prints
        /// casa[ctag:N][ctag-score:0.90], in the dictionary's enumeration order.
        /// </summary>
        public override string ToString()
        {
            StringBuilder ret = new StringBuilder(text);
            if (annotations.Count > 0)
            {
                foreach (KeyValuePair<string, object> kvp in annotations)
                {
                    // Only string and double values are printed, doubles with two decimals. Values
                    // of other types, and null ones, are left out.
                    if (kvp.Value is string)
                        ret.AppendFormat("[{0}:{1}]", kvp.Key, kvp.Value);
                    else if (kvp.Value is double)
                        ret.AppendFormat("[{0}:{1:f2}]", kvp.Key, kvp.Value);
                }
            }
            return (ret.ToString());
        }                
    }

    public class Span : Annotation, IEquatable<Span>
    {
        private int index;
        private int length;

        public Span(string text)
            : base(text)
        {
        }

        public Span(int index, int length, string text)
            : base(text)
        {
            this.index = index;
            this.length = length;
            this.text = text;
        }

        public int Index
        {
            get { return (this.index); }
            set { this.index = value; }
        }

        public int Length
        {
            get { return (this.length); }
            set { this.length = value; }
        }

        /// <summary>
        /// Equality looks only at the text, so spans at different positions with the same text are
        /// equal.
        /// </summary>
        public bool Equals(Span other)
        {
            return (text.Equals(other.text));
        }
    }
}
