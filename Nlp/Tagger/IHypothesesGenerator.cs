using System;
namespace Nlp.Tagger {
    /// <summary>
    /// Represents an object that is capable of generating all hypotheses for a
    /// sequence. Its primary usages can be found in Taggers and Chunkers.
    /// </summary>
    public interface IHypothesesGenerator {
        /// <summary>
        /// Returns the candidate outcomes allowed for the token at index in the sequence.
        /// </summary>
        string[] getHypotheses(int index, Object[] inputSequence, Object[] additionalContext);
    }
}
