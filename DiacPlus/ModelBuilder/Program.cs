using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Nlp.Tagger;
using SharpEntropy;
using SharpEntropy.IO;

namespace DiacPlus.ModelBuilder
{
    /// <summary>
    /// Builds the model archive from its text sources: ModelBuilder source-folder archive.zip.
    /// The tagged corpus ("corpus": word|lemma|ctag|msd tokens) trains the ctag and msd models;
    /// the lists, the lexicon and both models go into the archive, each entry with the password
    /// Tokenizer reads it with.
    /// </summary>
    class Program
    {
        const int iterations = 100;
        const int cutoff = 1;

        static void Main(string[] args)
        {
            string corpus = Path.Combine(args[0], "corpus");
            IPosContextGenerator contextGenerator = new PosContextGenerator(true);
            GisModel ctagModel = MePosTagger.TrainModel(corpus, contextGenerator, iterations, cutoff);
            GisModel msdModel = MePosTagger.Train(
                new FactoredEventReader(new StreamReader(corpus, Encoding.UTF8), contextGenerator, 0, 3), iterations, cutoff);

            using (ZipOutputStream zip = new ZipOutputStream(File.Create(args[1])))
            {
                zip.Password = "ZIP_PASSWORD_PLACEHOLDER";
                foreach (string list in new string[] { "split", "abbrev", "merge", "punct", "terms", "lexicon" })
                {
                    zip.PutNextEntry(new ZipEntry(list));
                    byte[] data = File.ReadAllBytes(Path.Combine(args[0], list));
                    zip.Write(data, 0, data.Length);
                }
                zip.PutNextEntry(new ZipEntry("ctag.model"));
                new GisModelWriter(zip).Persist(ctagModel);
                zip.PutNextEntry(new ZipEntry("msd.model"));
                new GisModelWriter(zip).Persist(msdModel);
            }
        }
    }
}
