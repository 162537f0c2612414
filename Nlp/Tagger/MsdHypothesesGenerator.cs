/*
 * For position index, offers the beam search the distinct pos values of that span's wordforms
 * whose ctag equals the span's "ctag" annotation. When none match, it offers every candidate's
 * pos, repeats included. It returns an empty array unless additionalContext is exactly a Span[]
 * and the span has both "wfs" and "ctag".
 */
using System;
using System.Collections.Generic;

using Nlp;

namespace Nlp.Tagger
{
    public class MsdHypothesesGenerator:IHypothesesGenerator
    {
        public string[] getHypotheses(int index, object[] inputSequence, object[] additionalContext)
        {
            List<string> ret = new List<string>();

            if (additionalContext.GetType() == typeof(Span[]))
            {
                Span span = (Span)additionalContext[index];

                if (span["wfs"] != null && span["ctag"] != null)
                {
                    foreach (Wordform wf in ((Wordform[])span["wfs"]))
                    {
                        if (wf.ctag == (string)span["ctag"] && !ret.Contains(wf.pos))
                            ret.Add(wf.pos);
                    }

                    if (ret.Count == 0)
                    {
                        foreach (Wordform wf in ((Wordform[])span["wfs"]))
                        {
                            ret.Add(wf.pos);
                        }
                    }
                }
            }
            return ret.ToArray();
        }
        
    }
}
