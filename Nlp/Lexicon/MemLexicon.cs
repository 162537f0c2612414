using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Nlp.Lexicon
{
    /// <summary>
    /// A lexicon held in memory, read from the "lexicon" entry of the model archive: one wordform
    /// a line, with its spelling, lemma, msd, ctag and occurrence count, tab-separated. Built to
    /// normalize, it finds a word's entries whatever its diacritics and case.
    /// </summary>
    public class MemLexicon : ILexicon
    {
        private Dictionary<string, WordformList> entries = new Dictionary<string, WordformList>();
        private bool normalized;

        public MemLexicon(byte[] res, bool normalize)
        {
            normalized = normalize;
            StreamReader reader = new StreamReader(Util.openZipEntry(res, "lexicon"), Encoding.UTF8);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] fields = line.Split('\t');
                if (fields.Length < 5)
                    continue;
                Wordform wf = new Wordform(Util.normalizeDiac(fields[0]), fields[2]);
                wf.lemma = Util.normalizeDiac(fields[1]);
                wf.ctag = fields[3];
                wf.occurence = ulong.Parse(fields[4]);
                string key = Key(wf.spelling);
                WordformList list;
                if (!entries.TryGetValue(key, out list))
                {
                    list = new WordformList();
                    entries.Add(key, list);
                }
                list.Add(wf);
            }
        }

        /// <summary>
        /// Copies of the entries, so that changing them leaves the lexicon as it is; an empty
        /// array for an unknown word.
        /// </summary>
        public Wordform[] GetWordforms(string wordform)
        {
            List<Wordform> ret = new List<Wordform>();
            WordformList list;
            if (entries.TryGetValue(Key(wordform), out list))
            {
                foreach (Wordform wf in list.Get())
                    ret.Add((Wordform)wf.Clone());
            }
            return ret.ToArray();
        }

        /// <summary>
        /// Sets "wfs" on every span whose word the lexicon knows.
        /// </summary>
        public void AddWordforms(ref Span[] spans)
        {
            foreach (Span span in spans)
            {
                Wordform[] wfs = GetWordforms(span.Text);
                if (wfs.Length > 0)
                    span["wfs"] = wfs;
            }
        }

        private string Key(string word)
        {
            return normalized ? Util.makeNoDiac(word.ToLowerInvariant()) : word;
        }
    }
}
