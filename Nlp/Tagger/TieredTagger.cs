using System;

using SharpEntropy;
using SharpEntropy.IO;

namespace Nlp.Tagger
{
    /// <summary>
    /// Tags in two tiers with the models of the archive: the ctag of each span first ("ctag",
    /// "ctag-score"), then its msd among the wordforms of that ctag ("msd", "msd-score").
    /// </summary>
    public class TieredTagger
    {
        private const int beamSize = 10;
        private CtagMePosTagger ctagTagger;
        private MePosTagger msdTagger;

        public TieredTagger(byte[] res, bool normalize)
        {
            IPosContextGenerator contextGenerator = new PosContextGenerator(normalize);
            GisModel ctagModel = new GisModel(new GisModelReader(Util.openZipEntry(res, "ctag.model")));
            GisModel msdModel = new GisModel(new GisModelReader(Util.openZipEntry(res, "msd.model")));
            ctagTagger = new CtagMePosTagger(beamSize, ctagModel, contextGenerator);
            msdTagger = new MePosTagger(beamSize, msdModel, contextGenerator, new MsdHypothesesGenerator());
        }

        public void Tag(ref Span[] spans)
        {
            ctagTagger.Tag(ref spans);
            msdTagger.Tag(ref spans, "msd", "msd-score");
        }
    }
}
