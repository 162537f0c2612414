/*
 * Checks the Speller and Lemmatizer on hand-built spans, so no model is loaded. Token fills the
 * msd, ctag, ctag-score and wfs keys the speller reads, and Wf makes a wordform with a lemma and
 * an occurrence count. Spell marks a chosen wordform as selected and records the outcome under
 * 'spelled'. The overload that takes a context Annotation also uses its 'lemmas' count dictionary,
 * which Lemmatizer.collectContext fills.
 */
using System.Collections.Generic;
using System.Linq;
using Nlp;
using Nlp.Lexicon;
using Nlp.Speller;
using Xunit;

namespace Tests
{
    public class SpellerTests
    {
        static Wordform Wf(string spelling, string lemma, string msd, ulong occurence)
        {
            Wordform wf = new Wordform(spelling, msd);
            wf.lemma = lemma;
            wf.occurence = occurence;
            return wf;
        }

        static Span Token(string text, string msd, string ctag, double ctagScore, params Wordform[] wfs)
        {
            Span span = new Span(text);
            span["msd"] = msd;
            span["ctag"] = ctag;
            span["ctag-score"] = ctagScore;
            span["wfs"] = wfs;
            return span;
        }

        // "fata" is fata (girl) or faţa (the face), both definite nouns.
        static Span Fata()
        {
            // Both spellings have nonzero counts (9 and 1), so the one-argument Spell leaves both
            // unselected.
            return Token("Fata", "Ncfsry", "NSRY", 0.9, Wf("fata", "fată", "Ncfsry", 9), Wf("faţa", "faţă", "Ncfsry", 1));
        }

        [Fact]
        public void SpellSelectsTheWordformOfTheTaggedMsd()
        {
            // Only the wordform whose msd equals the span's msd (Ncfsrn) is kept in 'wfs', and it
            // is selected.
            Span[] spans = { Token("scoala", "Ncfsrn", "NSRN", 0.9, Wf("şcoală", "şcoală", "Ncfsrn", 4), Wf("şcoala", "şcoală", "Ncfsry", 2)) };
            new Speller().Spell(ref spans);
            Wordform[] wfs = (Wordform[])spans[0]["wfs"];
            Assert.Equal("şcoală", Assert.Single(wfs).spelling);
            Assert.True(wfs[0].IsSelected);
            Assert.Equal(true, spans[0]["spelled"]);
        }

        [Fact]
        public void SpellChoosesOnlyWhenOneCandidateOccursAndDropsUnsureNsrn()
        {
            // Four cases. In the first fata, faţa has count 0, so fata is the only candidate that
            // occurs and is chosen. Fata() has two occurring candidates, so nothing is chosen.
            // scoala is tagged NSRN with ctag score 0.4 and stays unselected. la ends with no
            // 'spelled' key at all.
            Span[] spans =
            {
                Token("fata", "Ncfsry", "NSRY", 0.9, Wf("fata", "fată", "Ncfsry", 9), Wf("faţa", "faţă", "Ncfsry", 0)),
                Fata(),
                Token("scoala", "Ncfsrn", "NSRN", 0.4, Wf("şcoală", "şcoală", "Ncfsrn", 4)),
                Token("la", "Spsa", "S", 0.9, Wf("la", "la", "Spsa", 9)),
            };
            new Speller().Spell(ref spans);
            Assert.Equal(new[] { true, false }, ((Wordform[])spans[0]["wfs"]).Select(wf => wf.IsSelected));
            Assert.Equal(true, spans[0]["spelled"]);
            Assert.DoesNotContain(((Wordform[])spans[1]["wfs"]), wf => wf.IsSelected);
            Assert.Equal(false, spans[1]["spelled"]);
            Assert.False(((Wordform[])spans[2]["wfs"])[0].IsSelected);
            Assert.Equal(false, spans[2]["spelled"]);
            Assert.Null(spans[3]["spelled"]);
        }

        [Fact]
        public void SpellWithContextPrefersTheMoreFrequentLemma()
        {
            Annotation context = new Annotation("");
            // faţă is counted 5 against fată's 2, so the contextual Spell selects faţa. The
            // selected spelling takes the capital of the text, giving 'Faţa'.
            context["lemmas"] = new Dictionary<string, ulong> { { "faţă", 5 }, { "fată", 2 } };
            Span[] spans = { Fata() };
            new Speller().Spell(ref spans, ref context);
            Assert.Equal("Faţa", ((Wordform[])spans[0]["wfs"]).Single(wf => wf.IsSelected).spelling);

            spans = new[] { Fata() };
            Annotation empty = new Annotation("");
            // Even with an empty context, the contextual overload selects a spelling, 'Fata', from
            // the wordform with count 9 against 1.
            new Speller().Spell(ref spans, ref empty);
            Assert.Equal("Fata", ((Wordform[])spans[0]["wfs"]).Single(wf => wf.IsSelected).spelling);
        }

        [Fact]
        public void LemmatizerTakesTheSelectedOrMostFrequentWordform()
        {
            Span[] spans = { Fata(), new Span("Ion") };
            // With nothing selected, the lemma comes from the more frequent wordform (fată, count
            // 9). 'Ion' has no 'wfs', so its text becomes its lemma.
            new Lemmatizer().Lemmatize(ref spans);
            Assert.Equal(new[] { "fată", "Ion" }, spans.Select(s => (string)s["lemma"]));

            Annotation context = new Annotation("");
            context["lemmas"] = new Dictionary<string, ulong> { { "faţă", 5 } };
            // Once the contextual Spell has selected faţa, the lemmatizer follows that selection
            // and gives faţă.
            new Speller().Spell(ref spans, ref context);
            new Lemmatizer().Lemmatize(ref spans, ref context);
            Assert.Equal("faţă", spans[0]["lemma"]);
        }

        [Fact]
        public void CollectContextCountsEveryEntryAcrossCalls()
        {
            Annotation context = new Annotation("");
            Span[] spans = { Fata(), new Span("Ion") };
            Lemmatizer lemmatizer = new Lemmatizer();
            // Called twice on the same spans. Each call adds one for every wordform's lemma, so
            // both lemmas reach 2, and 'Ion', with no wordforms, adds nothing.
            lemmatizer.collectContext(ref spans, ref context);
            lemmatizer.collectContext(ref spans, ref context);
            Dictionary<string, ulong> lemmas = (Dictionary<string, ulong>)context["lemmas"];
            Assert.Equal(new Dictionary<string, ulong> { { "fată", 2 }, { "faţă", 2 } }, lemmas);
        }
    }
}
