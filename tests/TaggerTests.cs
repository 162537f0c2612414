/*
 * Trains two small maximum-entropy models from a three-sentence corpus written to a temporary
 * file: one predicts ctags, and one, trained through FactoredEventReader, predicts msds. Static
 * fields initialize in declaration order, so Features and CorpusFile exist before the models are
 * trained. Tests tag space-split sentences with CtagMePosTagger or MePosTagger, which write a tag
 * and a score into each span. One test checks the GIS model's raw probabilities.
 */
using System.IO;
using System.Linq;
using Nlp;
using Nlp.Tagger;
using SharpEntropy;
using Xunit;

namespace Tests
{
    public class TaggerTests
    {
        // word|lemma|ctag|msd
        const string Corpus =
            "Fata|fată|NSRY|Ncfsry merge|merge|V3|Vmip3s la|la|S|Spsa şcoală|şcoală|NSRN|Ncfsrn .|.|PERIOD|PERIOD\n" +
            "Mama|mamă|NSRY|Ncfsry citeşte|citi|V3|Vmip3s o|un|TSR|Tifsr carte|carte|NSRN|Ncfsrn .|.|PERIOD|PERIOD\n" +
            "O|un|TSR|Tifsr fată|fată|NSRN|Ncfsrn merge|merge|V3|Vmip3s la|la|S|Spsa piaţă|piaţă|NSRN|Ncfsrn .|.|PERIOD|PERIOD\n";

        static readonly IPosContextGenerator Features = new PosContextGenerator(false);
        static readonly string CorpusFile = WriteCorpus();
        static readonly GisModel CtagModel = MePosTagger.TrainModel(CorpusFile, Features, 100, 1);
        /// <summary>
        /// Reads the same file, given 0 and 3, which in the word|lemma|ctag|msd layout are the
        /// positions of the word and the msd.
        /// </summary>
        static readonly GisModel MsdModel = MePosTagger.Train(
            new FactoredEventReader(new StreamReader(CorpusFile), Features, 0, 3), 100, 1);

        static string WriteCorpus()
        {
            string file = Path.Combine(TestFiles.NewFolder(), "corpus");
            File.WriteAllText(file, Corpus);
            return file;
        }

        static Span[] Spans(string text)
        {
            return text.Split(' ').Select(w => new Span(w)).ToArray();
        }

        [Fact]
        public void TrainedCtagModelTagsATrainingSentenceWithItsOwnCtags()
        {
            // AllTags lists the outcomes in the order they first appear: NSRY, V3, S, NSRN and
            // PERIOD from the first sentence, then TSR from the second.
            CtagMePosTagger tagger = new CtagMePosTagger(3, CtagModel, Features);
            Assert.Equal(new[] { "NSRY", "V3", "S", "NSRN", "PERIOD", "TSR" }, tagger.AllTags());
            Span[] spans = Spans("Mama citeşte o carte .");
            tagger.Tag(ref spans);
            // A training sentence must get back its own ctags, each scored between 0.5 and 1.0.
            Assert.Equal(new[] { "NSRY", "V3", "TSR", "NSRN", "PERIOD" }, spans.Select(s => (string)s["ctag"]));
            Assert.All(spans, s => Assert.InRange((double)s["ctag-score"], 0.5, 1.0));
        }

        [Fact]
        public void MsdTaggerKeepsToTheCandidatesOfTheWordforms()
        {
            Span[] spans = Spans("Mama merge la piaţă .");
            spans[3]["ctag"] = "NSRY";
            spans[3]["wfs"] = new[] { Wf("piaţă", "Ncfsrn", "NSRN"), Wf("piaţa", "Ncfsry", "NSRY") };
            new MePosTagger(3, MsdModel, Features, new MsdHypothesesGenerator()).Tag(ref spans, "msd", "msd-score");
            // For span 3 the expected msd is Ncfsry, one of its two candidates, although training
            // saw piaţă only as Ncfsrn.
            Assert.Equal(new[] { "Ncfsry", "Vmip3s", "Spsa", "Ncfsry", "PERIOD" }, spans.Select(s => (string)s["msd"]));
        }

        [Fact]
        public void BeamConsidersEveryOutcomeWhenNoCandidateIsOne()
        {
            Span[] spans = Spans("Fata merge la şcoală .");
            spans[3]["ctag"] = "NP";
            // The only candidate msd, Np, never occurs in the corpus; the expected tag, Ncfsrn, is
            // one of the trained outcomes instead.
            spans[3]["wfs"] = new[] { Wf("Şcoală", "Np", "NP") };
            new MePosTagger(3, MsdModel, Features, new MsdHypothesesGenerator()).Tag(ref spans, "msd", "msd-score");
            Assert.Equal("Ncfsrn", spans[3]["msd"]);
        }

        [Fact]
        public void GisProbabilitiesSumToOne()
        {
            // Covers a known context, an unseen feature and an empty context; in each case the
            // probabilities must sum to 1 within 9 decimal places.
            foreach (string[] context in new[] { new[] { "w=la", "t1=V3" }, new[] { "w=unseen" }, new string[0] })
                Assert.Equal(1.0, CtagModel.Evaluate(context).Sum(), 9);
            // Builds the features for position 2 ('la') from the words and the two previous tags.
            // The model must give S a probability above 0.9.
            string[] la = Features.GetContext(2, new object[] { "Fata", "merge", "la" }, new[] { "NSRY", "V3" }, null);
            Assert.True(CtagModel.Evaluate(la)[CtagModel.GetOutcomeIndex("S")] > 0.9);
        }

        static Wordform Wf(string spelling, string msd, string ctag)
        {
            Wordform wf = new Wordform(spelling, msd);
            wf.ctag = ctag;
            return wf;
        }
    }
}
