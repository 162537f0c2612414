/*
 * Chooses a lemma for each token span and stores it in the span's "lemma" attribute. It also
 * tallies candidate lemmas into a shared annotation. Both Lemmatize overloads read the span's
 * "msd" tag, its "wfs" wordform array and an optional "spelled" flag. When no candidate fits, they
 * fall back to the span text. collectContext builds or extends a lemma-count dictionary kept under
 * the "lemmas" key of the annotation.
 */
using System;
using System.Collections.Generic;
using Context = Nlp.Annotation;

namespace Nlp.Lexicon
{
    public class Lemmatizer
    {
        // Lemmatize tokens
        public void Lemmatize(ref Span[] spans)
        {
            foreach (Span s in spans)
            {                    
                // Get the correct word form
                string tag = (string)s["msd"];
                string lemma=s.Text;

                if (s["wfs"] != null)
                {
                    Wordform[] wfs = (Wordform[])s["wfs"];

                    // When the span is marked as spelled, the tag is ignored and the first
                    // wordform flagged as selected supplies the lemma. If none is selected, the
                    // span text stays.
                    if (s["spelled"] != null && (bool)s["spelled"])
                    {
                        foreach (Wordform wf in wfs)
                            if (wf.IsSelected)
                            {
                                lemma = wf.lemma;
                                break;
                            }
                    } else
                    {
                        // Otherwise the most frequent wordform whose pos equals the tag wins.
                        // Because the test is >= and occ starts at 0, a match with zero
                        // occurrences still qualifies, and ties go to the later entry: counts 5
                        // and 5 pick the second.
                        ulong occ = 0;
                        foreach (Wordform wf in wfs)
                            if (wf.pos == tag)
                                if (wf.occurence >= occ)
                                {
                                    occ = wf.occurence;
                                    lemma = wf.lemma;
                                }
                    }
                }

                s["lemma"] = lemma;
            }
        }

        /// <summary>
        /// Picks each lemma by the same rules as the single-argument overload and writes it to the
        /// same "lemma" attribute.
        /// </summary>
        public void Lemmatize(ref Span[] spans, ref Context context)
        {
            Dictionary<string, ulong> ctx = null;

            if (context != null)
                ctx = context["lemmas"] as Dictionary<string, ulong>;

            foreach (Span s in spans)
            {
                // Get the correct word form
                string tag = (string)s["msd"];
                string lemma = s.Text;

                if (s["wfs"] != null)
                {
                    Wordform[] wfs = (Wordform[])s["wfs"];

                    if (s["spelled"] != null && (bool)s["spelled"])
                    {
                        foreach (Wordform wf in wfs)
                            if (wf.IsSelected)
                            {
                                lemma = wf.lemma;
                                break;
                            }
                    }
                    else
                    {
                        ulong occ = 0;
                        foreach (Wordform wf in wfs)
                            if (wf.pos == tag)
                                if (wf.occurence >= occ)
                                {
                                    occ = wf.occurence;
                                    lemma = wf.lemma;
                                }
                    }
                }

                s["lemma"] = lemma;
            }
        }

        public void collectContext(ref Span[] spans, ref Context context)
        {
            Dictionary<string, ulong> ctx = null;

            // context must not be null here. The count dictionary is created and stored on first
            // use, so later calls keep adding to the same one.
            if (context["lemmas"] != null)
                ctx = (Dictionary<string, ulong>)context["lemmas"];
            else
            {
                ctx = new Dictionary<string, ulong>();
                context["lemmas"] = ctx;
            }

            foreach (Span s in spans)
            {
                Wordform[] wfs = (Wordform[])s["wfs"];

                if (wfs != null)
                {                    
                        // Every wordform adds one to its lemma's count. A lemma repeated among one
                        // span's candidates, or across spans, is counted each time it appears.
                        foreach (Wordform wf in wfs)
                        {
                            if (!ctx.ContainsKey(wf.lemma))
                                ctx.Add(wf.lemma, 1);
                            else
                                ctx[wf.lemma]=ctx[wf.lemma]+1;
                        }                    
                }

            }
        }
    }
}
