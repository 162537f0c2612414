/*
 * Gives the hypotheses for a position from the lexicon wordforms attached to its span, one per
 * distinct ctag, in the order first seen.
 */
using System;
using System.Collections.Generic;

using Nlp;

namespace Nlp.Tagger
{
    /// <summary>
    /// Offers as candidate tags the distinct ctag values of the span's "wfs" wordforms.
    /// </summary>
    public class CtagHypothesesGenerator:IHypothesesGenerator
    {
        public string[] getHypotheses(int index, object[] inputSequence, object[] additionalContext)
        {
            List<string> ret = new List<string>();

            // Only an additional context of exactly Span[] is read. Any other type, or a span
            // without "wfs", yields an empty array.
            if (additionalContext.GetType() == typeof(Span[]))
            {
                Span span = (Span)additionalContext[index];

                if (span["wfs"] != null)
                {
                    foreach (Wordform wf in ((Wordform[])span["wfs"]))
                    {
                        if (!ret.Contains(wf.ctag))
                            ret.Add(wf.ctag);
                    }
                }
            }
            return ret.ToArray();
        }
    }
}
