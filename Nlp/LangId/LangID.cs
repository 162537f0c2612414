using System;
using System.Text.RegularExpressions;
using System.Text;
using System.IO;
using System.Globalization;
using System.Collections.Generic;

namespace Nlp.LangId
{
    /// <summary>
    /// Identifies the language of a text using models of word prefixes,
    /// word suffixes and short words.
    /// </summary>
    public class LangID
    {

        //for html &xx; entities
        Dictionary<string, string> entitiesMap = new Dictionary<string, string>();

        ///for the classic languages: 1alg, da, de, en, es, fi, fr, it, nl, no, pt, ro, sv
        //prefixes of length 3:
        Dictionary<string, Dictionary<string, double>> languages_pref = new Dictionary<string, Dictionary<string, double>>();
        //suffixes of length 4:
        Dictionary<string, Dictionary<string, double>> languages_suff = new Dictionary<string, Dictionary<string, double>>();
        //small words - with a length smaller that max(prefLeng, suffLeng)
        Dictionary<string, Dictionary<string, double>> languages_small = new Dictionary<string, Dictionary<string, double>>();

        //compressed buffers
        //for the classic languages: 1alg, da, de, en, es, fi, fr, it, nl, no, pt, ro, sv
        Dictionary<string, string> languages_pref_Zipped = new Dictionary<string, string>();
        Dictionary<string, string> languages_suff_Zipped = new Dictionary<string, string>();
        Dictionary<string, string> languages_small_Zipped = new Dictionary<string, string>();
        //compressed buffers for rare languages
        Dictionary<string, string> rare_languages_pref_Zipped = new Dictionary<string, string>();
        Dictionary<string, string> rare_languages_suff_Zipped = new Dictionary<string, string>();
        Dictionary<string, string> rare_languages_small_Zipped = new Dictionary<string, string>();

        Dictionary<string, string> langs = new Dictionary<string, string>();

        /// <summary>
        /// Initiate a new instance of LangId.
        /// </summary>
        /// <param name="resDir">The directory to the model and mapping file</param>
        public LangID(String resDir)
        {
            // The file names inside resDir are fixed. The models load first, and the map from
            // language code to names loads afterwards.
            loadModels(resDir + Path.DirectorySeparatorChar + "lang_models.bin",
                resDir + Path.DirectorySeparatorChar + "lang_models_rare.bin");

            loadLangMap(resDir + Path.DirectorySeparatorChar + "languages.txt");

        }

        /// <summary>
        /// Each non-blank line holds a code, a tab, then the English name, a tab and the native
        /// name, which identifyLanguage splits apart. A line without a tab gives IndexOf -1, and
        /// Substring throws. A repeated code throws on Add. The file is closed either way.
        /// </summary>
        private void loadLangMap(string fileName)
        {
            using (StreamReader sr = new StreamReader(fileName, Encoding.UTF8))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length == 0) continue;
                    int p1 = line.Trim().IndexOf("\t");
                    langs.Add(line.Substring(0, p1), line.Substring(p1 + 1));
                }
            }
        }


        /// <summary>
        /// Train Language Models
        /// The file list file that is used for training has the following format:
        /// \pt\languages\bg.utf8
        /// \pt\languages\cs.utf8
        /// \pt\languages\da.utf8 
        /// .....
        /// </summary>
        /// <param name="fileListFile">the name of the list containing the locations of the training files</param>
        /// <param name="prefix_length">how long should the prefixes be</param>
        /// <param name="suffix_length">how log should the suffixes be</param>
        private void trainingFromPlainText(string fileListFile, int prefix_length, int suffix_length)
        {
            // Relative path, resolved against the current working directory.
            entitiesMap = loadEntities("htmlEnt.txt");
            StreamReader file = new StreamReader(fileListFile, Encoding.UTF8);
            languages_pref_Zipped.Clear();
            languages_suff_Zipped.Clear();
            languages_small_Zipped.Clear();

            string fileName = "";
            while ((fileName = file.ReadLine()) != null)
            {
                fileName = fileName.Trim();
                Dictionary<string, double> prefixes = new Dictionary<string, double>();
                Dictionary<string, double> suffixes = new Dictionary<string, double>();
                Dictionary<string, double> smalls = new Dictionary<string, double>();
                StreamReader corpus = new StreamReader(fileName, Encoding.UTF8);
                string line = "";
                while ((line = corpus.ReadLine()) != null)
                {
                    analyze_text(line, prefix_length, suffix_length, ref prefixes, ref suffixes, ref smalls);
                }
                corpus.Close();
                //Normalize the results: results have to sum 1
                countsToPercentage(ref prefixes, true);
                countsToPercentage(ref suffixes, true);
                countsToPercentage(ref smalls, true);
                // The language key is the lower-cased file name without extension, e.g.
                // "\pt\languages\bg.utf8" gives "bg". Two files with the same name throw on Add.
                languages_pref.Add(Path.GetFileNameWithoutExtension(fileName.ToLower()), prefixes);
                languages_suff.Add(Path.GetFileNameWithoutExtension(fileName.ToLower()), suffixes);
                languages_small.Add(Path.GetFileNameWithoutExtension(fileName.ToLower()), smalls);
            }
            file.Close();

        }

        /// <summary>
        /// Load the entities for the HTML &xxx; format
        /// </summary>
        /// <param name="utf8FileName"></param>
        /// <returns></returns>
        private Dictionary<string, string> loadEntities(string utf8FileName)
        {
            // Lines starting with '#' are skipped. Field 0 is the replacement text, and fields 1
            // to 3 are entity spellings mapped to it. The first mapping of a spelling wins.
            Dictionary<string, string> _entitiesMap = new Dictionary<string, string>();
            StreamReader r = new StreamReader(utf8FileName, Encoding.UTF8);
            string l = "";
            while ((l = r.ReadLine()) != null)
            {
                if (!l.StartsWith("#"))
                {
                    string[] p = l.Split('\t');
                    if (p.Length == 3)
                    {
                        if (!_entitiesMap.ContainsKey(p[1]))
                        {
                            _entitiesMap.Add(p[1], p[0]);
                        }
                    }
                    else if (p.Length == 4)
                    {
                        if (!_entitiesMap.ContainsKey(p[1]))
                        {
                            _entitiesMap.Add(p[1], p[0]);
                        }

                        if (!_entitiesMap.ContainsKey(p[2]))
                        {
                            _entitiesMap.Add(p[2], p[0]);
                        }
                    }
                    else if (p.Length > 4)
                    {
                        // Five or more fields: fields 1 to 3 are spellings. Lines with fewer than
                        // three fields, blank ones included, are skipped.
                        if (!_entitiesMap.ContainsKey(p[1]))
                        {
                            _entitiesMap.Add(p[1], p[0]);
                        }

                        if (!_entitiesMap.ContainsKey(p[2]))
                        {
                            _entitiesMap.Add(p[2], p[0]);
                        }

                        if (!_entitiesMap.ContainsKey(p[3]))
                        {
                            _entitiesMap.Add(p[3], p[0]);
                        }
                    }

                }
            }
            r.Close();

            return _entitiesMap;
        }

        /// <summary>
        /// Analyze a portion of text
        /// </summary>
        /// <param name="text">text that has to be analyzed</param>
        /// <param name="prefix_length">length of the prefixes</param>
        /// <param name="suffix_length">length of the suffixes</param>
        /// <param name="prefixes">the hashtable holding the prefixes: holds the number of occurences for every prefix</param>
        /// <param name="suffixes">the hashtable holding the suffixes: holds the number of occurences for every suffix</param>
        /// <param name="smalls">the hashtable of small words - for any word with a size smaller than Max(prefix_length,suffix_length)</param>
        private void analyze_text(string text, int prefix_length, int suffix_length,
            ref Dictionary<string, double> prefixes, ref Dictionary<string, double> suffixes, ref Dictionary<string, double> smalls)
        {
            //replace HTML &ssdd; Entities:
            Regex entityRe = new Regex("&.+?;", RegexOptions.CultureInvariant);
            // Entities are replaced before words are split, so a decoded letter joins the word
            // around it.
            MatchCollection entityMatches = entityRe.Matches(text);
            foreach (Match m in entityMatches)
            {
                if (entitiesMap.ContainsKey(m.Value))
                {
                    text = text.Replace(m.Value, entitiesMap[m.Value]);
                }
            }

            // A word must be longer than both lengths to yield a prefix and a suffix. With 3 and
            // 4, "language" yields "lan" and "uage", while "word" (length 4) counts as a small
            // word.
            int max_length = prefix_length;
            if (suffix_length > max_length) max_length = suffix_length;
            //for each word 
            Regex wordMatch = new Regex(  @"\b[^0-9\W]+\b", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            for (Match m = wordMatch.Match(text); m.Success; m = m.NextMatch())
            {
                string w = m.Value;
                if (w.Length > max_length)
                {
                    string pref = w.Substring(0, prefix_length);
                    string suff = w.Substring(w.Length - suffix_length);
                    if (prefixes.ContainsKey(pref))
                    {
                        prefixes[pref] = prefixes[pref] + 1;
                    }
                    else prefixes.Add(pref, 1);

                    if (suffixes.ContainsKey(suff))
                    {
                        suffixes[suff] = suffixes[suff] + 1;
                    }
                    else suffixes.Add(suff, 1);
                }
                else
                {
                    if (smalls.ContainsKey(w))
                    {
                        smalls[w] = smalls[w] + 1;
                    }
                    else smalls.Add(w, 1);
                }

            }
        }

        /// <summary>
        /// Convert a list of absolute counts into percentages
        /// </summary>
        /// <param name="dict">the dictionary to convert</param>
        /// <param name="train">if it is in the training phase - remove very low values</param>
        private void countsToPercentage(ref Dictionary<string, double> dict, bool train)
        {
            // Keys are copied to a list first because the second loop changes and removes
            // dictionary entries.
            List<string> keys = new List<string>();
            double suma = 0;
            foreach(string key in dict.Keys) {
                if (train)
                {
                    // In training, counts of 2 or less are dropped and excluded from the sum. For
                    // example, {a:5, b:3, c:2} gives a=0.625 and b=0.375, and c is removed.
                    if (dict[key] > 2)
                    {
                        suma += dict[key];
                    }
                }
                else
                {
                    suma += dict[key];
                }
                keys.Add(key);
            }

            // When the sum is 0 (empty input, or only low counts in training), the dictionary is
            // left unchanged, still holding raw counts.
            if (suma > 0)
            {
                foreach (string key in keys)
                {
                    if (train)
                    {
                        if (dict[key] > 2)
                        {
                            dict[key] = dict[key] / suma;
                        }
                        else
                        {
                            dict.Remove(key);
                        }
                    }
                    else
                    {
                        dict[key] = dict[key] / suma;
                    }
                }
            }
        }

        /// <summary>
        /// Save all the three dictionaries to an output file
        /// </summary>
        /// <param name="fileName">the name of the output file</param>
        private void saveModels(string fileName)
        {
            BinaryWriter wrt = new BinaryWriter(new FileStream(fileName, FileMode.Create), Encoding.UTF8);
            // The write order prefix, suffix, small must match the read order in loadModels.
            saveData(languages_pref, wrt);
            saveData(languages_suff, wrt);
            saveData(languages_small, wrt);
            wrt.Close();
        }

        /// <summary>
        /// Layout: an Int32 language count, then for each language its code and its compressed
        /// table, both as length-prefixed strings.
        /// </summary>
        private static void saveData(Dictionary<string, Dictionary<string, double>> data, BinaryWriter wrt)
        {
            //first the nr of entries and then the key, value pairs (key - a string repr. language, value a string repr a dictionary
            wrt.Write(data.Count);
            foreach(string k in data.Keys) {
                wrt.Write(k);
                wrt.Write(compress(toString(data[k])));
            }
        }

        /// <summary>
        /// Load all the three language models. 
        /// The language files should be specific to the binary reader. 
        /// The files are read into three dictionaries.
        /// </summary>
        /// <param name="langModelFileName"></param>
        /// <param name="rare">if it is a file for rare languages</param>
        private void loadModels(string langModelFileName, bool rare)
        {
            using (BinaryReader rdr = new BinaryReader(new FileStream(langModelFileName, FileMode.Open, FileAccess.Read), Encoding.UTF8))
            {
                if (!rare)
                {
                    //the first is languages_pref
                    languages_pref_Zipped = loadData(rdr);
                    // The three tables are read in the order saveModels writes them.
                    languages_suff_Zipped = loadData(rdr);
                    languages_small_Zipped = loadData(rdr);
                }
                else
                {
                    rare_languages_pref_Zipped = loadData(rdr);
                    rare_languages_suff_Zipped = loadData(rdr);
                    rare_languages_small_Zipped = loadData(rdr);
                }
            }
        }

        private static Dictionary<string, string> loadData(BinaryReader rdr)
        {
            Dictionary<string, string> languages = new Dictionary<string, string>();
            //first the number of elements - int
            int nrLines = rdr.ReadInt32();
            for (int i = 0; i < nrLines; i++)
            {
                //first the language id :string
                string l = rdr.ReadString();
                //then the zipped string
                string data = rdr.ReadString();
                languages.Add(l, data);
            }
            return languages;
        }

        /// <summary>
        /// Convert a Dictionary(string,double) into a string
        /// </summary>
        /// <param name="dictionary">the hashtable that should be converted</param>
        /// <returns>a character-separated string representing the contents of the dictionary</returns>
        private static string toString(Dictionary<string, double> dictionary)
        {
            // Format is "key|value" pairs separated by spaces. Values use the ro-RO number format,
            // and fromString must parse with the same culture. Word keys contain no spaces.
            StringBuilder prefs = new StringBuilder();
            NumberFormatInfo numfo = new CultureInfo("ro-ro").NumberFormat;
            foreach(string key in dictionary.Keys) {
                prefs.Append(key + "|" + dictionary[key].ToString(numfo) + " ");
            }
            return prefs.ToString().Trim();
        }

        /// <summary>
        /// Convert a character-separated string into a Dictionary(string,double)
        /// </summary>
        /// <param name="text">the text that needs to be converted</param>
        /// <returns>a dictionary(string,double) representing the converted string</returns>
        private static Dictionary<string, double> fromString(string text)
        {
            Dictionary<string, double> dict = new Dictionary<string, double>();
            CultureInfo cult = new CultureInfo("ro-ro");
            NumberFormatInfo numfo = cult.NumberFormat;
            string[] elements = text.Split(' ');
            for (int i = 0; i < elements.Length; i++)
            {
                // An empty input string splits into one empty element. For that element
                // LastIndexOf returns -1 and Substring throws.
                int p = elements[i].LastIndexOf("|");
                dict.Add(elements[i].Substring(0, p), Double.Parse(elements[i].Substring(p + 1), numfo));
            }
            return dict;
        }

        /// <summary>
        /// Compress a specified string
        /// </summary>
        /// <param name="text">the string that needs to be compressed</param>
        /// <returns>the compressed string</returns>
        private static string compress(string text)
        {
            MemoryStream fs = new MemoryStream();
            System.IO.Compression.GZipStream gss = new System.IO.Compression.GZipStream(fs, System.IO.Compression.CompressionMode.Compress);
            StreamWriter sw = new StreamWriter(gss);
            sw.Write(text);
            // The writer is closed before the bytes are read, so the gzip stream has flushed all
            // of its output. ToArray takes only the written bytes, not the buffer's unused tail.
            sw.Close();
            return Convert.ToBase64String(fs.ToArray());
        }

        /// <summary>
        /// Decompress the given string
        /// </summary>
        /// <param name="text">the string that needs to be uncompressed</param>
        /// <returns>the uncompressed string</returns>
        private static string decompress(string text)
        {
            MemoryStream fs = new MemoryStream(Convert.FromBase64String(text));
            System.IO.Compression.GZipStream gss = new System.IO.Compression.GZipStream(fs, System.IO.Compression.CompressionMode.Decompress);
            StreamReader sr = new StreamReader(gss);
            return sr.ReadToEnd();
        }

        private void loadModels(string langModelFileName, string rareLangModelFileName)
        {
            try
            {
                languages_pref_Zipped.Clear();
                languages_suff_Zipped.Clear();
                languages_small_Zipped.Clear();
                // Each file has its own try block, so a failure in one leaves the other loadable.
                // A file that fails to read is reported with its error and leaves all three of its
                // tables empty, so no language is scored from part of its tables.
                loadModels(langModelFileName, false);
            }
            catch (Exception e)
            {
                languages_pref_Zipped.Clear();
                languages_suff_Zipped.Clear();
                languages_small_Zipped.Clear();
                Console.WriteLine("Language Models file could not be read: " + e.Message);
            }
            try
            {
                rare_languages_pref_Zipped.Clear();
                rare_languages_suff_Zipped.Clear();
                rare_languages_small_Zipped.Clear();
                loadModels(rareLangModelFileName, true);
            }
            catch (Exception e)
            {
                rare_languages_pref_Zipped.Clear();
                rare_languages_suff_Zipped.Clear();
                rare_languages_small_Zipped.Clear();
                Console.WriteLine("Rare Language Models file could not be read: " + e.Message);
            }
        }

        /// <summary>
        /// Identify the language of the given text
        /// </summary>
        /// <param name="text">input text</param>
        /// <returns>result of the identification</returns>
        public LangIDResult identifyLanguage(string text, bool classic_languages, bool rare_languages)
        {
            Dictionary<string, double> prefixes = new Dictionary<string, double>();
            Dictionary<string, double> suffixes = new Dictionary<string, double>();
            Dictionary<string, double> smalls = new Dictionary<string, double>();
            // The lengths 3 and 4 must equal the prefix and suffix lengths the models were trained
            // with.
            analyze_text(text, 3, 4, ref prefixes, ref suffixes, ref smalls);
            countsToPercentage(ref prefixes, false);
            countsToPercentage(ref suffixes, false);
            countsToPercentage(ref smalls, false);

            Dictionary<string, double> scores = new Dictionary<string, double>();
            double prefScore=0, suffScore=0, smallScore=0, lngScore=0;
            if (classic_languages)
            {
                // Every model table is decompressed and parsed again on each call, once per
                // language.
                foreach(string lng in languages_pref_Zipped.Keys) {
                    //compute the scores for every language
                    prefScore = compare(ref prefixes, fromString(decompress(languages_pref_Zipped[lng])));
                    suffScore = compare(ref suffixes, fromString(decompress(languages_suff_Zipped[lng])));
                    smallScore = compare(ref smalls, fromString(decompress(languages_small_Zipped[lng])));
                    lngScore = computeScore(prefScore, suffScore, smallScore);
                    scores.Add(lng, lngScore);
                }
            }
            if (rare_languages)
            {
                foreach(string lng in rare_languages_pref_Zipped.Keys) {
                    //compute the scores for every language
                    prefScore = compare(ref prefixes, fromString(decompress(rare_languages_pref_Zipped[lng])));
                    suffScore = compare(ref suffixes, fromString(decompress(rare_languages_suff_Zipped[lng])));
                    smallScore = compare(ref smalls, fromString(decompress(rare_languages_small_Zipped[lng])));
                    lngScore = computeScore(prefScore, suffScore, smallScore);
                    // A code present in both the classic and the rare models throws here when both
                    // sets are enabled.
                    scores.Add(lng, lngScore);
                }
            }

            string[] keys=new string[scores.Count];
            scores.Keys.CopyTo( keys, 0);
            double[] values=new double[scores.Count];
            scores.Values.CopyTo( values, 0);

            // Sorts the scores ascending and reorders the codes with them, so the best language is
            // last.
            Array.Sort(values,keys);

            // Certainty is best / (best + second). Scores 0.3 and 0.1 give 75. A single scored
            // language has no second and counts it as 0. When both top scores are 0 the result is 0.
            double certainty = values[scores.Count - 1] + (scores.Count > 1 ? values[scores.Count - 2] : 0);
            if (certainty != 0) certainty = values[scores.Count - 1] / certainty;
            // The lower-cased code must exist in the map from languages.txt, or the lookup throws.
            string languageId = keys[scores.Count - 1].ToLower();
            LangIDResult result = new LangIDResult(languageId, certainty * 100);
            string[] p  = langs[languageId].Split('\t');
            result.LanguageEn = p[0];
            result.LanguageNative = p[1];
            return result;
        }

        /// <summary>
        /// Helper function that scores the overlap between two dictionaries
        /// </summary>
        /// <param name="given">the given dictionary</param>
        /// <param name="dictionary">the known dictionary</param>
        /// <returns></returns>
        private static double compare(ref Dictionary<string, double> given, Dictionary<string, double> dictionary)
        {
            double result = 0;
            int found = 0;
            //count how many found
            foreach(string key in given.Keys) {
                if (dictionary.ContainsKey(key))
                {
                    // Each shared key adds the model's weight, reduced by how far the text's share
                    // differs from the model's share.
                    result += dictionary[key] * (1 - Math.Abs(given[key] - dictionary[key]));
                    found++;
                }
            }
            //normalize the result:
            if (given.Count > 0) result = System.Math.Pow((double)found / given.Count, 4) *result;
            else result = 0;

            return result;
        }

        private static double computeScore(double prefScore, double suffScore, double smallScore)
        {
            // The result is a weighted mean with weights 2, 4, 1 over 7, multiplied by a penalty
            // for each part with no match. Example: pref 0.2, suff 0.1, small 0 gives (0.4+0.4)/7
            // ≈ 0.114, times 0.01 ≈ 0.00114.
            double pref = 2, suff = 4, small = 1;
            double wh = 1;
            if (smallScore == 0) wh=0.01;
            if (prefScore == 0) wh*=0.05;
            if (suffScore == 0) wh*=0.1;
            return wh*(pref * prefScore + suff * suffScore + small * smallScore) / (pref + suff + small);
        }

        /// <summary>
        /// Training fills the plain tables and saveModels compresses them. To be usable by
        /// identifyLanguage, prefixLength must be 3 and suffixLength 4.
        /// </summary>
        private void trainOnPlainDataAndSave(string fileListFile, int prefixLength, int suffixLength, string modelFileName)
        {
            trainingFromPlainText(fileListFile, prefixLength, suffixLength);
            saveModels(modelFileName);
        }

    }
}
