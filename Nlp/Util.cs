using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;

namespace Nlp
{
    /// <summary>
    /// Text helpers shared by the tokenizers, the event reader and the speller.
    /// </summary>
    public static class Util
    {
        private static Dictionary<string, string> sgmlEntities = new Dictionary<string, string>
        {
            { "abreve", "ă" }, { "Abreve", "Ă" }, { "acirc", "â" }, { "Acirc", "Â" },
            { "icirc", "î" }, { "Icirc", "Î" }, { "scedil", "ş" }, { "Scedil", "Ş" },
            { "tcedil", "ţ" }, { "Tcedil", "Ţ" }
        };
        private static Regex sgmlEntity = new Regex(@"&(#x[0-9a-fA-F]+|#[0-9]+|[A-Za-z]+);", RegexOptions.Compiled);
        private static Regex markup = new Regex(@"</?[A-Za-z!][^<>]*>", RegexOptions.Compiled);
        private const string diacritics = "ăâîşţșțĂÂÎŞŢȘȚ";
        private const string noDiacritics = "aaiststAAISTST";

        /// <summary>
        /// Replaces the Romanian letter entities (&amp;abreve; and the like) and numeric character
        /// references with their characters; other entities stay as they are.
        /// </summary>
        public static string convertSgmlToUtf8(string text)
        {
            return sgmlEntity.Replace(text, delegate(Match m)
            {
                string name = m.Groups[1].Value;
                if (name.StartsWith("#x"))
                    return Char.ConvertFromUtf32(int.Parse(name.Substring(2), NumberStyles.HexNumber));
                if (name.StartsWith("#"))
                    return Char.ConvertFromUtf32(int.Parse(name.Substring(1)));
                string letter;
                return sgmlEntities.TryGetValue(name, out letter) ? letter : m.Value;
            });
        }

        /// <summary>
        /// Writes s and t with comma below as their cedilla forms, the ones the lists and the
        /// lexicon use. The length is kept.
        /// </summary>
        public static string normalizeDiac(string text)
        {
            return text.Replace('ș', 'ş').Replace('ț', 'ţ').Replace('Ș', 'Ş').Replace('Ț', 'Ţ');
        }

        /// <summary>
        /// Drops the diacritics of the Romanian letters, keeping the length.
        /// </summary>
        public static string makeNoDiac(string text)
        {
            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                int d = diacritics.IndexOf(chars[i]);
                if (d >= 0)
                    chars[i] = noDiacritics[d];
            }
            return new string(chars);
        }

        public static bool hasDiac(string text)
        {
            return text.IndexOfAny(diacritics.ToCharArray()) >= 0;
        }

        /// <summary>
        /// Removes the markup tags. Each removal is listed in ascending order as (its position in
        /// the text returned, the number of characters removed there).
        /// </summary>
        public static string skipHtmlMarkup(string text, out List<Pair<int, int>> removed)
        {
            removed = new List<Pair<int, int>>();
            int removedLength = 0;
            foreach (Match m in markup.Matches(text))
            {
                removed.Add(new Pair<int, int>(m.Index - removedLength, m.Length));
                removedLength += m.Length;
            }
            return markup.Replace(text, "");
        }

        /// <summary>
        /// Reads "w|f1|f2" tokens separated by spaces: the span's text is w and its annotation
        /// names[k] is field k+1.
        /// </summary>
        public static Span[] readSpans(string line, string[] names)
        {
            string[] tokens = line.Split(' ');
            Span[] spans = new Span[tokens.Length];
            for (int i = 0; i < tokens.Length; i++)
            {
                string[] fields = tokens[i].Split('|');
                spans[i] = new Span(fields[0]);
                for (int k = 0; k < names.Length && k + 1 < fields.Length; k++)
                    spans[i][names[k]] = fields[k + 1];
            }
            return spans;
        }

        /// <summary>
        /// The content of the named entry of the model archive, read with the password Tokenizer
        /// reads the archive with; null when there is no such entry.
        /// </summary>
        public static Stream openZipEntry(byte[] archive, string name)
        {
            ZipInputStream zipInput = new ZipInputStream(new MemoryStream(archive));
            zipInput.Password = "ZIP_PASSWORD_PLACEHOLDER";
            ZipEntry entry;
            while ((entry = zipInput.GetNextEntry()) != null)
            {
                if (entry.Name == name)
                {
                    MemoryStream content = new MemoryStream();
                    zipInput.CopyTo(content);
                    content.Position = 0;
                    return content;
                }
            }
            return null;
        }
    }
}
