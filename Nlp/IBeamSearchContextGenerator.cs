namespace Nlp {
    /// <summary>
    /// Contains the contexts for producing beam searches.
    /// </summary>
    public interface IBeamSearchContextGenerator : global::SharpEntropy.IContextGenerator
    {
        /// <summary>
        /// Returns the contexts for making a decision given a certain sequence.
        /// For each decision the features that should be used in making the decision is returned.
        /// </summary>
        /// <param name="index">the index of the decision (token) to get the features for</param>
        /// <param name="sequence">the input sequence</param>
        /// <param name="priorDecisions">the previous decisions in the sequence</param>
        /// <param name="additionalContext">extra context needed for e.g. tie-breakers</param>
        /// <returns>the context for the index</returns>
        string[] GetContext(int index, object[] sequence, string[] priorDecisions, object[] additionalContext);
    }
}
