// Stand-in for SharpEntropy (not served by NuGet): trains a conditional maximum-entropy model by
// generalized iterative scaling.
using System;
using System.Collections.Generic;

namespace SharpEntropy
{
    public class GisTrainer
    {
        internal string[] OutcomeNames;
        internal string[] PredicateNames;
        // For each predicate, the outcomes it was seen with and their weights.
        internal int[][] Outcomes;
        internal double[][] Parameters;

        public event TrainingProgressEventHandler TrainingProgress;

        public void TrainModel(int iterations, TwoPassDataIndexer indexer)
        {
            OutcomeNames = indexer.OutcomeLabels;
            PredicateNames = indexer.PredicateLabels;
            int predicateCount = PredicateNames.Length;

            // Observed counts of each (predicate, outcome) pair; only these pairs get a weight.
            List<int>[] seen = new List<int>[predicateCount];
            List<double>[] observedCounts = new List<double>[predicateCount];
            for (int p = 0; p < predicateCount; p++)
            {
                seen[p] = new List<int>();
                observedCounts[p] = new List<double>();
            }
            // The largest context length is used only as the divisor of each update, and no
            // correction feature is trained or kept; the OpenNLP maxent GIS trainer that
            // SharpEntropy ports also trains and stores a correction parameter.
            int correction = 1;
            for (int i = 0; i < indexer.Contexts.Length; i++)
            {
                correction = Math.Max(correction, indexer.Contexts[i].Length);
                foreach (int p in indexer.Contexts[i])
                {
                    int k = seen[p].IndexOf(indexer.Outcomes[i]);
                    if (k < 0)
                    {
                        seen[p].Add(indexer.Outcomes[i]);
                        observedCounts[p].Add(1);
                    }
                    else observedCounts[p][k]++;
                }
            }

            Outcomes = new int[predicateCount][];
            Parameters = new double[predicateCount][];
            double[][] observed = new double[predicateCount][];
            double[][] expected = new double[predicateCount][];
            for (int p = 0; p < predicateCount; p++)
            {
                Outcomes[p] = seen[p].ToArray();
                observed[p] = observedCounts[p].ToArray();
                Parameters[p] = new double[Outcomes[p].Length];
                expected[p] = new double[Outcomes[p].Length];
            }

            double[] probs = new double[OutcomeNames.Length];
            for (int iteration = 1; iteration <= iterations; iteration++)
            {
                double logLikelihood = 0;
                for (int p = 0; p < predicateCount; p++)
                    Array.Clear(expected[p], 0, expected[p].Length);
                for (int i = 0; i < indexer.Contexts.Length; i++)
                {
                    GisModel.Evaluate(indexer.Contexts[i], Outcomes, Parameters, probs);
                    logLikelihood += Math.Log(probs[indexer.Outcomes[i]]);
                    foreach (int p in indexer.Contexts[i])
                        for (int k = 0; k < Outcomes[p].Length; k++)
                            expected[p][k] += probs[Outcomes[p][k]];
                }
                for (int p = 0; p < predicateCount; p++)
                    for (int k = 0; k < Outcomes[p].Length; k++)
                        Parameters[p][k] += Math.Log(observed[p][k] / expected[p][k]) / correction;

                if (TrainingProgress != null)
                    TrainingProgress(this, new TrainingProgressEventArgs(
                        String.Format("Iteration {0}: log-likelihood {1:f4}", iteration, logLikelihood)));
            }
        }
    }
}
