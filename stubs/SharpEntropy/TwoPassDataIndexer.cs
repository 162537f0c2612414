// Stand-in for SharpEntropy (not served by NuGet): gathers and indexes training events.
using System.Collections.Generic;

namespace SharpEntropy
{
    /// <summary>
    /// Reads every event, then indexes outcomes and the predicates seen at least cutoff times;
    /// rarer predicates are dropped from the contexts.
    /// </summary>
    public class TwoPassDataIndexer
    {
        internal string[] OutcomeLabels;
        internal string[] PredicateLabels;
        internal int[][] Contexts;
        internal int[] Outcomes;

        public TwoPassDataIndexer(ITrainingEventReader reader, int cutoff)
        {
            // First pass: gather the events and count each predicate once per event.
            List<TrainingEvent> events = new List<TrainingEvent>();
            Dictionary<string, int> counts = new Dictionary<string, int>();
            while (reader.HasNext())
            {
                TrainingEvent ev = reader.ReadNextEvent();
                events.Add(ev);
                foreach (string predicate in new HashSet<string>(ev.Context))
                {
                    int count;
                    counts.TryGetValue(predicate, out count);
                    counts[predicate] = count + 1;
                }
            }

            // Second pass: index what is kept.
            Dictionary<string, int> outcomeIndex = new Dictionary<string, int>();
            Dictionary<string, int> predicateIndex = new Dictionary<string, int>();
            Contexts = new int[events.Count][];
            Outcomes = new int[events.Count];
            for (int i = 0; i < events.Count; i++)
            {
                Outcomes[i] = IndexOf(outcomeIndex, events[i].Outcome);
                List<int> context = new List<int>();
                foreach (string predicate in new HashSet<string>(events[i].Context))
                {
                    if (counts[predicate] >= cutoff)
                        context.Add(IndexOf(predicateIndex, predicate));
                }
                Contexts[i] = context.ToArray();
            }
            OutcomeLabels = Labels(outcomeIndex);
            PredicateLabels = Labels(predicateIndex);
        }

        private static int IndexOf(Dictionary<string, int> index, string label)
        {
            int i;
            if (!index.TryGetValue(label, out i))
            {
                i = index.Count;
                index.Add(label, i);
            }
            return i;
        }

        private static string[] Labels(Dictionary<string, int> index)
        {
            string[] labels = new string[index.Count];
            foreach (KeyValuePair<string, int> kvp in index)
                labels[kvp.Value] = kvp.Key;
            return labels;
        }
    }
}
