// Stand-in for SharpEntropy (not served by NuGet): the interfaces Nlp uses.
namespace SharpEntropy
{
    /// <summary>
    /// Marker base of the context generators that turn an input into predicates.
    /// </summary>
    public interface IContextGenerator
    {
    }

    /// <summary>
    /// A model that gives the probabilities of its outcomes for a context of predicates.
    /// </summary>
    public interface IMaximumEntropyModel
    {
        int OutcomeCount { get; }

        string GetOutcomeName(int index);

        /// <summary>
        /// Returns -1 for a name that is not an outcome of the model.
        /// </summary>
        int GetOutcomeIndex(string outcome);

        /// <summary>
        /// Probabilities indexed by outcome; predicates unknown to the model are ignored.
        /// </summary>
        double[] Evaluate(string[] context);
    }

    /// <summary>
    /// A source of training events, read once from start to end.
    /// </summary>
    public interface ITrainingEventReader
    {
        TrainingEvent ReadNextEvent();

        bool HasNext();
    }
}
