/*
 * Runs the language pipeline on the model archive embedded as the ro_ascii resource: the lexicon
 * adds wordforms, the tiered tagger adds ctag and msd tags, and the speller selects spellings. The
 * last test chains these steps after tokenizing and splitting into sentences. The lexicon and
 * tagger are built once and shared by all tests. The first test shows that the true passed to
 * MemLexicon makes lookup ignore diacritics and case.
 */
using System.Linq;
using Nlp;
using Nlp.Lexicon;
using Nlp.Tagger;
using Nlp.Tokenizer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The diacritics chain on the model archive the build makes, as DiacriticsRecovery joins it.
    /// </summary>
    public class ChainTests
    {
        static readonly byte[] Archive = DiacPlus.Properties.Resources.ro_ascii;
        static readonly MemLexicon Lexicon = new MemLexicon(Archive, true);
        static readonly TieredTagger Tagger = new TieredTagger(Archive, true);

        /// <summary>
        /// Splits only on single spaces, so punctuation must be written as a separate word, as in
        /// 'frumoasa .'.
        /// </summary>
        static Span[] Words(string text)
        {
            return text.Split(' ').Select(w => new Span(w)).ToArray();
        }

        [Fact]
        public void LexiconFindsAWordWhateverItsDiacriticsAndCase()
        {
            // Ordinal sorting keeps the order independent of culture; each wordform prints as
            // spelling:msd.
            Assert.Equal(new[] { "şcoala:Ncfsry", "şcoală:Ncfsrn" }, Lexicon.GetWordforms("Scoala").Select(wf => wf.ToString()).OrderBy(s => s, System.StringComparer.Ordinal));
            Span[] spans = Words("la scoala xyz");
            // Known words get a wordform array under 'wfs'; an unknown word such as 'xyz' is left
            // with none.
            Lexicon.AddWordforms(ref spans);
            Assert.Equal("la", Assert.Single((Wordform[])spans[0]["wfs"]).spelling);
            Assert.Null(spans[2]["wfs"]);

            MemLexicon exact = new MemLexicon(Archive, false);
            Assert.Empty(exact.GetWordforms("scoala"));
            // Without normalization only exact spellings match, and the two entries found above
            // are split between the two diacritized forms.
            Assert.Equal(2, exact.GetWordforms("şcoala").Length + exact.GetWordforms("şcoală").Length);
        }

        [Fact]
        public void LexiconGivesCopiesThatCallersMayChange()
        {
            Wordform first = Lexicon.GetWordforms("fata")[0];
            first.IsSelected = true;
            first.spelling = "changed";
            // Changing a returned wordform must not affect a later lookup, so each call hands out
            // independent objects.
            Assert.DoesNotContain(Lexicon.GetWordforms("fata"), wf => wf.IsSelected || wf.spelling == "changed");
        }

        [Fact]
        public void TaggerGivesCtagsThenMsdsOfThoseCtags()
        {
            Span[] spans = Words("Mama are o fata frumoasa .");
            Lexicon.AddWordforms(ref spans);
            Tagger.Tag(ref spans);
            Assert.Equal(new[] { "NSRY", "V3", "TSR", "NSRN", "ASN", "PERIOD" }, spans.Select(s => (string)s["ctag"]));
            Assert.Equal(new[] { "Ncfsry", "Vmip3s", "Tifsr", "Ncfsrn", "Afpfsrn", "PERIOD" }, spans.Select(s => (string)s["msd"]));
            // ctag scores must lie in [0.6, 1.0]; msd scores are only checked to be doubles.
            Assert.All(spans, s => Assert.InRange((double)s["ctag-score"], 0.6, 1.0));
            Assert.All(spans, s => Assert.IsType<double>(s["msd-score"]));
        }

        [Fact]
        public void ChainSelectsTheDiacritizedSpellingOfEachWordThatNeedsOne()
        {
            const string text = "Fata a mers la scoala cu mama ei. In clasa, copiii invata sa citeasca si sa scrie. Mama are o fata frumoasa.";
            // The tokens cover the whole text and are then grouped into sentences. Each sentence
            // runs through lexicon, tagger and speller in that order, because the speller reads
            // the 'wfs' and tag keys the earlier steps add.
            Span[] tokens = new Tokenizer(Archive, true).Tokenize(text);
            string[] spelled = new SentenceSplitter().Split(text, ref tokens).SelectMany(sentence =>
            {
                Span[] spans = sentence.Spans;
                Lexicon.AddWordforms(ref spans);
                Tagger.Tag(ref spans);
                new Nlp.Speller.Speller().Spell(ref spans);
                // Keeps spans marked spelled = true and prints their selected wordform; Single
                // fails if none or several are selected.
                return spans.Where(s => true.Equals(s["spelled"]))
                    .Select(s => s.Text + ">" + ((Wordform[])s["wfs"]).Single(wf => wf.IsSelected).spelling);
            }).ToArray();
            // 'Fata' is absent because its span is not marked spelled = true.
            Assert.Equal(new[] { "scoala>şcoală", "In>În", "clasa>clasă", "invata>învaţă", "sa>să", "citeasca>citească", "si>şi", "sa>să", "fata>fată", "frumoasa>frumoasă" }, spelled);
        }
    }
}
