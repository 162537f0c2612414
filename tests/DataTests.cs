/*
 * Checks three data formats: the PosLookupList text file that maps a word to its tags, XML
 * serialization of the D-Spin document classes, and binary serialization of a WordformList. Each
 * test builds its input in memory or in a fresh temporary folder, then compares what comes back.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using Nlp;
using Nlp.DSpin;
using Nlp.Tagger;
using Xunit;

namespace Tests
{
    public class DataTests
    {
        [Fact]
        public void PosLookupListGivesTheTagsOfAWord()
        {
            string file = Path.Combine(TestFiles.NewFolder(), "lookup");
            // Each line is a word followed by its tags, separated by spaces or a tab. The '+' in
            // 'fată+' is part of the word.
            File.WriteAllText(file, "casa Ncfsrn Ncfsry\nmerge\tVmip3s\nfată+ Ncfsrn\n");
            Assert.Equal(new[] { "Ncfsrn", "Ncfsry" }, new PosLookupList(file).GetTags("casa"));
            // The one-argument constructor matches case exactly, so 'Casa' is unknown. Passing
            // false lets 'Merge' find 'merge'.
            Assert.Null(new PosLookupList(file).GetTags("Casa"));
            Assert.Equal(new[] { "Ncfsrn" }, new PosLookupList(file).GetTags("fată+"));
            Assert.Equal(new[] { "Vmip3s" }, new PosLookupList(file, false).GetTags("Merge"));
        }

        [Fact]
        public void DSpinDocumentSurvivesAnXmlRoundTrip()
        {
            DSpin doc = new DSpin();
            doc.Version = DSpin.DSpinVersion;
            doc.TextCorpus = new DSpinTextCorpus();
            doc.TextCorpus.Tokens = new DSpinTnsTokens();
            // The first token leaves Start unset, so it must read back as 0.
            doc.TextCorpus.Tokens.Tokens = new[] { new DSpinToken { Id = "t1", Text = "Ana", End = 3 }, new DSpinToken { Id = "t2", Text = "cântă", Start = 4, End = 9 } };
            doc.TextCorpus.Sentences = new DSpinTnsSentences();
            // Sentences and tags point to tokens by space-separated ids rather than holding the
            // tokens themselves.
            doc.TextCorpus.Sentences.Sentences = new[] { new DSpinSentence { Id = "s1", TokenIds = "t1 t2" } };
            doc.TextCorpus.POStags = new DSpinPOSTags();
            doc.TextCorpus.POStags.Tagset = "msd";
            doc.TextCorpus.POStags.Tags = new[] { new DSpinItem { TokenIds = "t1", Text = "Np" }, new DSpinItem { TokenIds = "t2", Text = "Vmip3s" } };

            XmlSerializer serializer = new XmlSerializer(typeof(DSpin));
            StringWriter xml = new StringWriter();
            serializer.Serialize(xml, doc);
            DSpin back = (DSpin)serializer.Deserialize(new StringReader(xml.ToString()));

            // The root element is written as D-Spin, and the version from DSpin.DSpinVersion reads
            // back as 3.0.
            Assert.Contains("<D-Spin", xml.ToString());
            Assert.Equal("3.0", back.Version);
            Assert.Equal(new[] { "t1:Ana:0:3", "t2:cântă:4:9" }, back.TextCorpus.Tokens.Tokens.Select(t => t.Id + ":" + t.Text + ":" + t.Start + ":" + t.End));
            Assert.Equal("s1 t1 t2", back.TextCorpus.Sentences.Sentences.Single().Id + " " + back.TextCorpus.Sentences.Sentences[0].TokenIds);
            Assert.Equal("msd", back.TextCorpus.POStags.Tagset);
            Assert.Equal(new[] { "t1=Np", "t2=Vmip3s" }, back.TextCorpus.POStags.Tags.Select(t => t.TokenIds + "=" + t.Text));
        }

        [Fact]
        public void WordformListSurvivesABinaryRoundTripInOrder()
        {
            WordformList list = new WordformList();
            foreach (string spelling in new[] { "fată", "faţa", "fata" })
            {
                Wordform wf = new Wordform(spelling, "Ncfsrn");
                wf.lemma = "fată";
                // Each spelling has 4 characters, so every wordform gets occurence 4, which the
                // check after the round trip expects.
                wf.occurence = (ulong)spelling.Length;
                wf.ctag = "NSRN";
                list.Add(wf);
            }
            MemoryStream bytes = new MemoryStream();
            new BinaryFormatter().Serialize(bytes, list);
            // The stream is rewound so deserialization starts at the first byte written.
            bytes.Position = 0;
            WordformList back = (WordformList)new BinaryFormatter().Deserialize(bytes);

            // Get returns the wordforms in the order they were added.
            Assert.Equal(new[] { "fată:Ncfsrn", "faţa:Ncfsrn", "fata:Ncfsrn" }, back.Get().Select(wf => wf.ToString()));
            Assert.All(back.Get(), wf => Assert.Equal("fată", wf.lemma));
            Assert.All(back.Get(), wf => Assert.Equal(4UL, wf.occurence));
            Assert.All(back.Get(), wf => Assert.Equal("Ncfsrn", wf.ctag));
        }
    }
}
