using System;

namespace Nlp.Lexicon
{
    /// <summary>
    /// Interface for retrieving suitable wordforms from the lexicon.
    /// </summary>
    public interface ILexicon
    {
        /// <summary>
        /// Retrieves wordforms given an inflected one.
        /// </summary>
        /// <param name="wordform">Inflected wordform</param>
        Wordform[] GetWordforms (string wordform);

        /// <summary>
        /// Adds wordform attributes to all tokens in a sentence.
        /// </summary>
        /// <remarks>
        /// The attributes are added as spans attributes. There isn't a normal way to choose between these, so suggestions
        /// are optionally chosen for Part-of-speech tagging.
        /// </remarks>
        void AddWordforms (ref Span[] spans);
    }
}
