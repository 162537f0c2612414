/*
 * Builds spans from an already tokenized line: tokens are split on spaces, only the part before
 * the first '/' is kept and underscores become spaces, so "New_York/X" gives "New York". Index and
 * length stay 0.
 */
using System;

namespace Nlp.Tokenizer
{
    public class TrainTokenizer
    {
        public Span[] Tokenize(string text)
        {
            text = Nlp.Util.convertSgmlToUtf8(text.Trim());
            string[] tokens = text.Split(' ');
            Span[] spans = new Span[tokens.Length];
            for (int i = 0; i < tokens.Length; i++)
            {
                string[] temp = tokens[i].Split('/');
                spans[i] = new Span(temp[0].Replace("_", " "));
            }

            return spans;
        }
    }
}
