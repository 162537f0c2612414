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

            if (additionalContext.GetType() == typeof(Span[]))
            {
                Span def = (Span)additionalContext[index];

                if (def["wfs"] != null)
                {
                    foreach (Wordform wf in ((Wordform[])def["wfs"]))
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
