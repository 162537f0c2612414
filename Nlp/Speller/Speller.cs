/*
 * Narrows spelling candidates for tokens and picks among them. Each span whose "wfs" annotation
 * holds a Wordform array is filtered against the span's "msd" tag and recased to the token. When
 * the token's diacritics appear among the candidates, the array is cut down to exact matches, and
 * then candidates are marked IsSelected. The outcome is written back as "spelled", except where a
 * single candidate already equals the token ignoring case. One Spell overload picks by counting
 * candidates with a nonzero occurrence; the other prefers the lemma with the highest frequency in
 * the context's "lemmas" table and falls back to occurrence counts. Both read "ctag" and
 * "ctag-score", which CtagMePosTagger writes, so tagging must run first.
 */
using System;
using System.Collections.Generic;
using Context = Nlp.Annotation;
using System.Text.RegularExpressions;

using Nlp;

namespace Nlp.Speller
{
    public class Speller
    {
        /// <summary>
        /// Chooses by occurrence: a candidate is selected only when it is the sole remaining one or
        /// the only one with a nonzero occurrence. With several occurring candidates nothing is
        /// selected and "spelled" is false. Spans without "wfs" are skipped.
        /// </summary>
        public void Spell(ref Span[] spans)
        {

            foreach (Span span in spans)
            {
                if (span["wfs"] != null)
                {
                    Wordform[] wfs = (Wordform[])span["wfs"];

                    // With several candidates, keeps those whose pos equals the span's msd; if
                    // none match, "wfs" becomes empty and the span gets no "spelled" value.
                    if (wfs.Length > 1)
                    {
                        List<Wordform> temp = new List<Wordform>();
                        foreach (Wordform wf in wfs)
                            if (wf.pos == (string)span["msd"])
                                temp.Add(wf);
                        span["wfs"] = temp.ToArray();
                    }

                    wfs = (Wordform[])span["wfs"];
                    if (wfs.Length > 1)
                    {
                        // Drops candidates whose ToString, that is spelling:pos, repeats ignoring
                        // case, keeping the first; for example, "Ana:N" followed by "ana:N" leaves
                        // only "Ana:N".
                        Dictionary<string, int> known = new Dictionary<string, int>();
                        List<Wordform> temp = new List<Wordform>();
                        foreach (Wordform wf in wfs)
                        {
                            string lower = wf.ToString().ToLowerInvariant();
                            if (!known.ContainsKey(lower))
                            {
                                known.Add(lower, 0);
                                temp.Add(wf);
                            }
                        }
                        span["wfs"] = temp.ToArray();
                    }

                    wfs = (Wordform[])span["wfs"];
                    foreach (Wordform wf in wfs)
                    {
                        // Casing is copied only on equal lengths because matchCasing indexes the
                        // candidate by the token's positions; this changes the Wordform objects in
                        // place.
                        if (wf.spelling.Length == span.Text.Length)
                            wf.spelling = matchCasing(span.Text, wf.spelling);
                    }

                    //prefer the option that matches the diacriticity of our word
                    bool hasDiac = false;
                    // If some candidate carries diacritics and equals the token exactly, only
                    // exact matches stay, so a token written with diacritics keeps its own form.
                    foreach (Wordform wf in wfs)
                    {
                        if (Nlp.Util.hasDiac(wf.spelling) && wf.spelling == span.Text)
                        {
                            hasDiac = true;
                            break;
                        }
                    }
                    if (hasDiac)
                    {
                        List<Wordform> temp = new List<Wordform>();
                        foreach (Wordform wf in wfs)
                        {
                            if (wf.spelling == span.Text)
                            {
                                temp.Add(wf);
                            }
                        }
                        span["wfs"] = temp.ToArray();
                    }

                    wfs = (Wordform[])span["wfs"];
                    if (wfs.Length > 0)
                    {
                        // A lone candidate that differs from the token only in case needs no
                        // choice, so the span is left without "spelled".
                        if (wfs.Length != 1 || (span.Text.ToLowerInvariant() != wfs[0].spelling.ToLowerInvariant()))
                        {
                            int n = 0;
                            foreach (Wordform wf in wfs)
                            {
                                if (wf.occurence != 0)
                                    n++;
                            }

                            // For example, occurrences 0, 7, 0 give n = 1 and the middle candidate
                            // is selected; occurrences 3, 7, 0 give n = 2 and none is.
                            bool chosen = n == 1 || wfs.Length == 1;
                            if (chosen)
                            {
                                if (wfs.Length == 1)
                                    wfs[0].IsSelected = true;
                                else
                                {
                                    foreach (Wordform wf in wfs)
                                    {
                                        if (wf.occurence != 0)
                                            wf.IsSelected = true;
                                    }
                                }
                            }

                            // Tokens ending in "a" that are tagged NSRN with a tag score under 0.6
                            // lose every selection; the score is cast to double, the type the
                            // tagger stores.
                            if (span.Text.EndsWith("a", StringComparison.InvariantCultureIgnoreCase) && (string)span["ctag"] == "NSRN")
                            {
                                if (span["ctag-score"] != null && (double)span["ctag-score"] < 0.6)
                                {
                                    chosen = false;
                                    foreach (Wordform wf in wfs)
                                    {
                                        wf.IsSelected = false;
                                    }
                                }
                            }

                            span["spelled"] = chosen;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Applies the same filtering as the other overload but skips the duplicate step, and it
        /// selects by frequency instead. When context["lemmas"] is present it maps lemmas to
        /// counts, and the candidate whose lemma has the largest count is selected.
        /// </summary>
        public void Spell(ref Span[] spans, ref Context context)
        {
            Dictionary<string, ulong> lemma_frequency = null;
            if (context["lemmas"] != null)
                lemma_frequency = (Dictionary<string, ulong>)context["lemmas"];
            foreach (Span span in spans)
            {
                if (span["wfs"] != null)
                {
                    Wordform[] wfs = (Wordform[])span["wfs"];

                    if (wfs.Length > 1)
                    {
                        List<Wordform> temp = new List<Wordform>();
                        foreach (Wordform wf in wfs)
                            if (wf.pos == (string)span["msd"])
                                temp.Add(wf);
                        span["wfs"] = temp.ToArray();
                    }

                    wfs = (Wordform[])span["wfs"];
                    foreach (Wordform wf in wfs)
                    {
                        if (wf.spelling.Length == span.Text.Length)
                            wf.spelling = matchCasing(span.Text, wf.spelling);
                    }

                    //prefer the option that matches the diacriticity of our word
                    bool hasDiac = false;
                    foreach (Wordform wf in wfs)
                    {
                        if (Nlp.Util.hasDiac(wf.spelling) && wf.spelling == span.Text)
                        {
                            hasDiac = true;
                            break;
                        }
                    }
                    if (hasDiac)
                    {
                        List<Wordform> temp = new List<Wordform>();
                        foreach (Wordform wf in wfs)
                        {
                            if (wf.spelling == span.Text)
                            {
                                temp.Add(wf);
                            }
                        }
                        span["wfs"] = temp.ToArray();
                    }

                    wfs = (Wordform[])span["wfs"];
                    if (wfs.Length > 0)
                    {
                        if (wfs.Length != 1 || (span.Text.ToLowerInvariant() != wfs[0].spelling.ToLowerInvariant()))
                        {
                            bool chosen = false;
                            int bestlemma = -1;
                            ulong bestlemmaf = 0;
                            for (int i = 0; i < wfs.Length; i++)
                            {
                                Wordform wf = wfs[i];
                                // Ties go to the later index because of >=; for example, counts 5,
                                // 9, 9 select index 2. Wordform.lemma falls back to the spelling
                                // when no lemma is set.
                                if (lemma_frequency != null && lemma_frequency.ContainsKey(wf.lemma) &&
                                    lemma_frequency[wf.lemma] >= bestlemmaf)
                                {
                                    bestlemma = i;
                                    bestlemmaf = lemma_frequency[wf.lemma];
                                }
                            }
                            if (bestlemma != -1)
                            {
                                chosen = true;
                                wfs[bestlemma].IsSelected = true;
                            }

                            if (!chosen)
                            {
                                // This fallback goes by occurrence. Since freq starts at 0 and the
                                // test is >=, any non-empty array selects a candidate, the last
                                // one with the largest occurrence, so chosen is always true at
                                // this point.
                                int bestfreq = -1;
                                ulong freq = 0;
                                for (int i = 0; i < wfs.Length; i++)
                                {
                                    Wordform wf = wfs[i];
                                    if (wf.occurence >= freq)
                                    {
                                        bestfreq = i;
                                        freq = wf.occurence;
                                    }
                                }
                                if (bestfreq != -1)
                                {
                                    chosen = true;
                                    wfs[bestfreq].IsSelected = true;
                                }
                            }
                            // Here the NSRN low-score rule runs only after a choice has been made,
                            // clearing all selections and reporting "spelled" as false.
                            if (chosen && span.Text.EndsWith("a", StringComparison.InvariantCultureIgnoreCase) && (string)span["ctag"] == "NSRN")
                            {
                                if (span["ctag-score"] != null && (double)span["ctag-score"] < 0.6)
                                {
                                    chosen = false;
                                    foreach (Wordform wf in wfs)
                                    {
                                        wf.IsSelected = false;
                                    }
                                }
                            }

                            span["spelled"] = chosen;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies letter case from reference onto word position by position; positions that are not
        /// letters in reference leave word's character unchanged. word must be at least as long as
        /// reference; for example, reference "Ana" and word "ANA" give "Ana".
        /// </summary>
        public static string matchCasing(string reference, string word)
        {
            char[] wordChars = word.ToCharArray();
            char[] referenceChars = reference.ToCharArray();

            for (int i = 0; i < referenceChars.Length; i++)
            {
                if (char.IsLetter(referenceChars[i]))
                {
                    if (char.IsLower(referenceChars[i]))
                        wordChars[i] = char.ToLowerInvariant(wordChars[i]);
                    else
                        wordChars[i] = char.ToUpperInvariant(wordChars[i]);
                }
            }
            return new string(wordChars);
        }

        Regex anaFilterRegex = new Regex(@"^[MYXNA]|^Rg|^Vm", RegexOptions.Compiled);
    }
}
