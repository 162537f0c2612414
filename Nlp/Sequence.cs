/*
 * Each extension copies its parent's outcome and probability lists, so sibling extensions of one
 * parent get separate lists, and adds the log of the new probability to the score.
 */
using System;
using System.Collections.Generic;

namespace Nlp
{
    /// <summary>
    /// A sequence of outcomes with the probability of each; sequences compare by the sum of the
    /// logarithms of those probabilities.
    /// </summary>
    public class Sequence : IComparable<Sequence>
    {
        private List<string> mOutcomes;
        private List<double> mProbabilities;
        private double mScore;

        public Sequence()
        {
            mOutcomes = new List<string>();
            mProbabilities = new List<double>();
        }

        public Sequence(Sequence parent, string outcome, double probability)
        {
            mOutcomes = new List<string>(parent.mOutcomes);
            mOutcomes.Add(outcome);
            mProbabilities = new List<double>(parent.mProbabilities);
            mProbabilities.Add(probability);
            // Logs turn the product of probabilities into a sum: 0.5 then 0.2 gives log 0.1, about
            // -2.30. A probability of 0 gives negative infinity and ranks the sequence last.
            mScore = parent.mScore + Math.Log(probability);
        }

        public List<string> Outcomes
        {
            get { return mOutcomes; }
        }

        public double Score
        {
            get { return mScore; }
        }

        public double[] GetProbabilities()
        {
            return mProbabilities.ToArray();
        }

        public int CompareTo(Sequence other)
        {
            return mScore.CompareTo(other.mScore);
        }
    }
}
