namespace Nlp.Tagger {
    /// <summary>
    /// Interface for generating features for a Part-of-speech tagger.
    /// </summary>
    public interface IPosContextGenerator : IBeamSearchContextGenerator {
        /// <summary>
        /// Returns the features for the given word.
        /// </summary>
        /// <param name="position">The position in the tokens of the word to get features.</param>
        /// <param name="tokens">The tokens in the sentence being tagged.</param>
        /// <param name="previousTags"></param>
        /// <param name="additionalContext"></param>
        /// <returns>The features of the word in the given context.</returns>
        string[] GetContext(int position, object[] tokens, string[] previousTags, object[] additionalContext);
    }
}
