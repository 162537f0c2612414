// Stand-in for SharpEntropy (not served by NuGet): a trained GIS model.
using System;
using System.Collections.Generic;
using SharpEntropy.IO;

namespace SharpEntropy
{
    public class GisModel : IMaximumEntropyModel
    {
        internal string[] OutcomeNames;
        internal string[] PredicateNames;
        internal int[][] Outcomes;
        internal double[][] Parameters;
        private Dictionary<string, int> mPredicates = new Dictionary<string, int>();

        public GisModel(GisTrainer trainer)
            : this(trainer.OutcomeNames, trainer.PredicateNames, trainer.Outcomes, trainer.Parameters)
        {
        }

        public GisModel(GisModelReader reader)
            : this(reader.OutcomeNames, reader.PredicateNames, reader.Outcomes, reader.Parameters)
        {
        }

        private GisModel(string[] outcomeNames, string[] predicateNames, int[][] outcomes, double[][] parameters)
        {
            OutcomeNames = outcomeNames;
            PredicateNames = predicateNames;
            Outcomes = outcomes;
            Parameters = parameters;
            for (int p = 0; p < predicateNames.Length; p++)
                mPredicates[predicateNames[p]] = p;
        }

        public int OutcomeCount
        {
            get { return OutcomeNames.Length; }
        }

        public string GetOutcomeName(int index)
        {
            return OutcomeNames[index];
        }

        public int GetOutcomeIndex(string outcome)
        {
            return Array.IndexOf(OutcomeNames, outcome);
        }

        /// <summary>
        /// The probabilities here are a plain softmax of the summed weights, whereas the OpenNLP
        /// maxent GIS model that SharpEntropy ports also scales the sums by its correction constant
        /// and adds a correction-feature term.
        /// </summary>
        public double[] Evaluate(string[] context)
        {
            List<int> predicates = new List<int>();
            foreach (string predicate in context)
            {
                int p;
                if (mPredicates.TryGetValue(predicate, out p))
                    predicates.Add(p);
            }
            double[] probs = new double[OutcomeNames.Length];
            Evaluate(predicates.ToArray(), Outcomes, Parameters, probs);
            return probs;
        }

        /// <summary>
        /// p(outcome | context) is proportional to the exponent of the summed weights of the
        /// context's predicates for that outcome.
        /// </summary>
        internal static void Evaluate(int[] context, int[][] outcomes, double[][] parameters, double[] probs)
        {
            Array.Clear(probs, 0, probs.Length);
            foreach (int p in context)
                for (int k = 0; k < outcomes[p].Length; k++)
                    probs[outcomes[p][k]] += parameters[p][k];
            double max = double.MinValue;
            foreach (double sum in probs)
                max = Math.Max(max, sum);
            double total = 0;
            for (int o = 0; o < probs.Length; o++)
            {
                probs[o] = Math.Exp(probs[o] - max);
                total += probs[o];
            }
            for (int o = 0; o < probs.Length; o++)
                probs[o] /= total;
        }
    }
}
