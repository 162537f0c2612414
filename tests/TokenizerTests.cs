/*
 * Checks the Tokenizer with five lists (split, abbrev, merge, punct and terms). ListFolder writes
 * them as files into a fresh folder, and TestFiles.Zip packs them into an archive. The tests cover
 * token texts and their offsets into the source, matching lists without diacritics, sentence
 * splitting, and TrainTokenizer on word/tag input.
 */
using System.IO;
using System.Linq;
using Nlp;
using Nlp.Tokenizer;
using Xunit;

namespace Tests
{
    public class TokenizerTests
    {
        /// <summary>
        /// Each pair is a file name and its contents, one entry per line. In terms, '_' joins the
        /// words of a multi-word entry, as 'Baia_Mare' gives the token 'Baia Mare'.
        /// </summary>
        static readonly string[][] Lists =
        {
            new[] { "split", ".\n,\n:\n-\n" },
            new[] { "abbrev", "# abbreviations\ndl.\n" },
            new[] { "merge", "n-am\n" },
            new[] { "punct", "...\n" },
            new[] { "terms", "Baia_Mare\tLOC\nRâmnicu_Vâlcea\nPopescu\n" },
        };

        static string ListFolder()
        {
            string dir = TestFiles.NewFolder();
            foreach (string[] list in Lists)
                File.WriteAllText(Path.Combine(dir, list[0]), list[1]);
            return dir;
        }

        [Fact]
        public void ListsFromFolderArchiveFileAndMemoryGiveTheSameTokens()
        {
            // The text combines an abbreviation, a hyphenated form, a multi-word term, HTML tags,
            // a lone quote, hyphenated words and an ellipsis.
            const string text = "Dl. Popescu s-a dus la Baia Mare? cu <b>prietena</b> lui ' spre nord-vest şi sud-est...";
            byte[] archive = TestFiles.Zip(Lists);
            string archiveFile = Path.Combine(TestFiles.NewFolder(), "lists.zip");
            File.WriteAllBytes(archiveFile, archive);

            // 'Baia Mare' is a single token, the tags around 'prietena' are dropped, and '...'
            // stays whole.
            string[] expected = { "Dl.", "Popescu", "s-a", "dus", "la", "Baia Mare", "?", "cu", "prietena", "lui", "'", "spre", "nord-vest", "şi", "sud-est", "..." };
            foreach (Tokenizer tokenizer in new[] { new Tokenizer(ListFolder()), new Tokenizer(archiveFile), new Tokenizer(archive, false) })
            {
                Span[] spans = tokenizer.Tokenize(text);
                Assert.Equal(expected, spans.Select(s => s.Text));
                // Index and Length point into the original text, so each token's text is exactly
                // that substring.
                Assert.All(spans, s => Assert.Equal(s.Text, text.Substring(s.Index, s.Length)));
            }
        }

        [Fact]
        public void OffsetsSkipEveryTagBeforeTheToken()
        {
            const string text = "<p>Ana <i>are</i> mere.</p> <br/>Ion";
            Span[] spans = new Tokenizer(ListFolder()).Tokenize(text);
            Assert.Equal(new[] { "Ana", "are", "mere", ".", "Ion" }, spans.Select(s => s.Text));
            // Offsets count the tag characters: 'Ana' starts at 3 after '<p>', 'are' at 10 after
            // 'Ana <i>', and 'Ion' at 33 after '</p> <br/>'.
            Assert.Equal(new[] { 3, 10, 18, 22, 33 }, spans.Select(s => s.Index));
        }

        [Fact]
        public void NormalizedListsMatchTextWithoutDiacritics()
        {
            // With true, list entries match text without diacritics, so 'Ramnicu Valcea' matches
            // 'Râmnicu_Vâlcea' while the token keeps the text as written.
            Span[] spans = new Tokenizer(ListFolder(), true).Tokenize("La Ramnicu Valcea.");
            Assert.Equal(new[] { "La", "Ramnicu Valcea", "." }, spans.Select(s => s.Text));
        }

        [Fact]
        public void SplitterEndsSentencesAtDelimiters()
        {
            const string text = "Ana are mere. Ion are: pere";
            Span[] tokens = new Tokenizer(ListFolder()).Tokenize(text);
            // ':' ends a sentence just as '.' does, and trailing text with no delimiter becomes a
            // final sentence.
            Sentence[] sentences = new SentenceSplitter().Split(text, ref tokens);
            Assert.Equal(new[] { "Ana are mere.", "Ion are:", "pere" }, sentences.Select(s => s.Text));
            Assert.Equal(new[] { "Ion", "are", ":" }, sentences[1].Spans.Select(s => s.Text));
        }

        [Fact]
        public void TrainTokenizerKeepsTheWordOfEachTaggedToken()
        {
            // Each whitespace-separated item is word/tag; the tag is dropped and '_' becomes a
            // space.
            Span[] spans = new TrainTokenizer().Tokenize(" New_York/NP e/VA3 mare/ADJ ");
            Assert.Equal(new[] { "New York", "e", "mare" }, spans.Select(s => s.Text));
        }
    }
}
