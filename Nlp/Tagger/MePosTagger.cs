/*
 * Tags a sentence with a maximum-entropy model. A beam search, built once in the constructor, runs
 * over the span texts and asks an IHypothesesGenerator for the candidate tags at each position.
 * Tag then stores each position's best outcome and its probability under annotation names the
 * caller chooses. The spans themselves go along as additional context, so generators can read
 * annotations such as "wfs". The static TrainModel and Train build a GIS model from a '|'-factored
 * training file read through FactoredEventReader, printing trainer progress to the console.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;

using SharpEntropy;
using SharpEntropy.IO;

namespace Nlp.Tagger
{
    public class MePosTagger
    {
        private const int mDefaultBeamSize = 10;
        private IMaximumEntropyModel mPosModel;
        private IPosContextGenerator mContextGenerator;
        private IHypothesesGenerator mHypothesesGenerator;
        private int mBeamSize;
        /// <summary>
        /// Holds the sequence found by the latest Tag call; each call replaces it.
        /// </summary>
        private Sequence mBestSequence;
        private PosBeamSearch mBeam;

        public virtual int NumTags
        {
            get { return mPosModel.OutcomeCount; }
        }

        /// <summary>
        /// Returns the model's outcome names in outcome index order, so tags[i] names outcome i.
        /// </summary>
        public virtual string[] AllTags() {
            string[] tags = new string[mPosModel.OutcomeCount];
            for (int i = 0; i < mPosModel.OutcomeCount; i++) {
                tags[i] = mPosModel.GetOutcomeName(i);
            }
            return tags;
        }

        protected internal IMaximumEntropyModel PosModel
        {
            get { return mPosModel; }
            set { mPosModel = value; }
        }

        protected internal IPosContextGenerator ContextGenerator
        {
            get { return mContextGenerator; }
            set { mContextGenerator = value; }
        }

        protected internal int BeamSize
        {
            get { return mBeamSize; }
            set { mBeamSize = value; }
        }

        public MePosTagger(IMaximumEntropyModel model, IPosContextGenerator contextGenerator, IHypothesesGenerator hypothesisGenerator)
            : this(mDefaultBeamSize, model, contextGenerator, hypothesisGenerator) { }

        public MePosTagger(int beamSize, IMaximumEntropyModel model, IPosContextGenerator contextGenerator, IHypothesesGenerator hypothesisGenerator)
        {
            mBeamSize = beamSize;
            mPosModel = model;
            mContextGenerator = contextGenerator;
            mHypothesesGenerator = hypothesisGenerator;
            // The beam keeps the size, model and generators given here, with a cache size of 0.
            // Setting BeamSize, PosModel or ContextGenerator later changes only those fields, not
            // the beam.
            mBeam = new PosBeamSearch(mHypothesesGenerator, mBeamSize, contextGenerator, model, 0);
        }

        /// <summary>
        /// Assigns part of speech tags to a given sentence
        /// </summary>
        public void Tag(ref Span[] spans, string annotationName, string annotationScore)
        {
            ArrayList words = new ArrayList(spans.Length);
            foreach (Span span in spans)
                words.Add(span.Text);

            mBestSequence = mBeam.BestSequence(words, spans);

            double[] probs = mBestSequence.GetProbabilities();
            // Relies on the best sequence having one outcome and one probability per span, in span
            // order.
            for (int i = 0; i < spans.Length; i++)
            {
                spans[i][annotationName] = mBestSequence.Outcomes[i];
                spans[i][annotationScore] = probs[i];
            }
        }

        public static GisModel TrainModel(string trainingFile, IPosContextGenerator contextGenerator, int iterations, int cutoff)
        {
            using (StreamReader file = new StreamReader(trainingFile, Encoding.UTF8))
            {
                // With factors 0 and 2, the word form is the first '|' field and the tag is the
                // third; for example, "a|b|c" gives word "a" and tag "c".
                ITrainingEventReader reader = new FactoredEventReader(file, contextGenerator,0,2);
                return Train(reader, iterations, cutoff);
            }
        }

        public static GisModel Train(ITrainingEventReader eventStream, int iterations, int cut)
        {
            GisTrainer maxEnt = new GisTrainer();
            maxEnt.TrainingProgress += new TrainingProgressEventHandler(trainer_TrainingProgress);
            // cut is handed to the indexer as its cutoff; progress messages go to the console
            // through the handler below.
            TwoPassDataIndexer indexer = new TwoPassDataIndexer(eventStream, cut);
            maxEnt.TrainModel(iterations, indexer);
            return new GisModel(maxEnt);
        }

        static void trainer_TrainingProgress(object sender, TrainingProgressEventArgs e)
        {
            Console.WriteLine(e.Message);
        }

        #region Nested type: PosBeamSearch
        private class PosBeamSearch : BeamSearch
        {
            private IHypothesesGenerator mHypothesesGenerator;

            public  PosBeamSearch(IHypothesesGenerator hypothesesGenerator, int size, IPosContextGenerator contextGenerator, IMaximumEntropyModel model)

                : base(size, contextGenerator, model)
            {
                mHypothesesGenerator = hypothesesGenerator;
            }

            public PosBeamSearch(IHypothesesGenerator hypothesesGenerator, int size, IPosContextGenerator contextGenerator, IMaximumEntropyModel model, int cacheSize)
                : base(size, contextGenerator, model, cacheSize)
            {
                mHypothesesGenerator = hypothesesGenerator;
            }

            /// <summary>
            /// Delegates to the injected generator, so the set of tags tried at each position
            /// depends on it; for example, MsdHypothesesGenerator limits them to the span's
            /// candidate wordforms.
            /// </summary>
            protected internal override string[] getHypotheses(int index, object[] inputSequence, object[] additionalContext)
            {
                return mHypothesesGenerator.getHypotheses(index, inputSequence, additionalContext);
            }
        }
        #endregion
    }
}
