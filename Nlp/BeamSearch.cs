/*
 * Scores sequences with the maximum entropy model on features from the context generator,
 * extending each kept sequence by every candidate outcome. Candidates start from getHypotheses,
 * which subclasses may narrow, and are filtered through Candidates. Identical contexts can share
 * scores through an LRU Cache keyed by their joined features.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SharpEntropy;

namespace Nlp
{
    /// <summary>
    /// Finds the most probable sequence of outcomes for a sequence of inputs, keeping the best
    /// size partial sequences at each position.
    /// </summary>
    public class BeamSearch
    {
        private int mSize;
        private IBeamSearchContextGenerator mContextGenerator;
        private IMaximumEntropyModel mModel;
        private Cache mContextsCache;

        public BeamSearch(int size, IBeamSearchContextGenerator contextGenerator, IMaximumEntropyModel model)
            : this(size, contextGenerator, model, 0)
        {
        }

        /// <summary>
        /// With cacheSize above 0, the evaluations of the last cacheSize distinct contexts are
        /// kept and reused.
        /// </summary>
        public BeamSearch(int size, IBeamSearchContextGenerator contextGenerator, IMaximumEntropyModel model, int cacheSize)
        {
            mSize = size;
            mContextGenerator = contextGenerator;
            mModel = model;
            if (cacheSize > 0)
                mContextsCache = new Cache(cacheSize);
        }

        public virtual Sequence BestSequence(ArrayList sequence, object[] additionalContext)
        {
            object[] inputs = sequence.ToArray();
            IHeap<Sequence> prev = new ListHeap<Sequence>();
            IHeap<Sequence> next = new ListHeap<Sequence>();
            // The empty sequence seeds the beam, so position 0 is scored from a single start.
            prev.Add(new Sequence());
            for (int i = 0; i < inputs.Length; i++)
            {
                // Candidates depend only on the index and inputs, so they are worked out once per
                // position, not once per kept sequence.
                List<int> candidates = Candidates(getHypotheses(i, inputs, additionalContext));
                // With a beam of 3 and 10 candidates, next gets up to 30 sequences, and the
                // following round extends only its 3 best.
                for (int n = 0; n < mSize && !prev.IsEmpty; n++)
                {
                    Sequence top = prev.Extract();
                    string[] context = mContextGenerator.GetContext(i, inputs, top.Outcomes.ToArray(), additionalContext);
                    double[] scores = Evaluate(context);
                    // Each kept sequence branches once per candidate, scored with the model's
                    // probability for that outcome.
                    foreach (int outcome in candidates)
                        next.Add(new Sequence(top, mModel.GetOutcomeName(outcome), scores[outcome]));
                }
                // The old beam is emptied and swapped with next, so the two heaps are reused and
                // next starts each round empty.
                prev.Clear();
                IHeap<Sequence> temp = prev;
                prev = next;
                next = temp;
            }
            return prev.Top;
        }

        /// <summary>
        /// The outcomes allowed at index; by default every outcome of the model.
        /// </summary>
        protected internal virtual string[] getHypotheses(int index, object[] inputSequence, object[] additionalContext)
        {
            string[] outcomes = new string[mModel.OutcomeCount];
            for (int i = 0; i < outcomes.Length; i++)
                outcomes[i] = mModel.GetOutcomeName(i);
            return outcomes;
        }

        /// <summary>
        /// The distinct hypotheses that are outcomes of the model; every outcome when none is.
        /// </summary>
        private List<int> Candidates(string[] hypotheses)
        {
            List<int> candidates = new List<int>();
            foreach (string hypothesis in hypotheses)
            {
                // Hypotheses with a negative index are skipped, as are repeats.
                int outcome = mModel.GetOutcomeIndex(hypothesis);
                if (outcome >= 0 && !candidates.Contains(outcome))
                    candidates.Add(outcome);
            }
            // With no usable hypothesis, a word is still extended by every outcome.
            if (candidates.Count == 0)
                for (int outcome = 0; outcome < mModel.OutcomeCount; outcome++)
                    candidates.Add(outcome);
            return candidates;
        }

        private double[] Evaluate(string[] context)
        {
            if (mContextsCache == null)
                return mModel.Evaluate(context);
            // Two contexts with the same features in the same order share one key and so one set
            // of scores.
            string key = String.Join("\n", context);
            double[] scores = (double[])mContextsCache.Get(key);
            if (scores == null)
            {
                scores = mModel.Evaluate(context);
                mContextsCache.Put(key, scores);
            }
            return scores;
        }
    }
}
