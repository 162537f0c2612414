/*
 * A MePosTagger whose candidate tags come from CtagHypothesesGenerator; its Tag writes the best
 * tag to "ctag" and that tag's probability to "ctag-score".
 */
using System;

using SharpEntropy;
using SharpEntropy.IO;

namespace Nlp.Tagger
{
    public class CtagMePosTagger:MePosTagger
    {
        public CtagMePosTagger(int beamSize, IMaximumEntropyModel model, IPosContextGenerator contextGenerator)
            : base(beamSize, model, contextGenerator, new CtagHypothesesGenerator())
        {
        }


        public void Tag(ref Span[] spans)
        {
            Tag(ref spans, "ctag", "ctag-score");
        }
    }
}
