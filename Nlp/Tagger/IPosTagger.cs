using System;
using System.Collections;
using System.Collections.Generic;
using Nlp;

namespace Nlp.Tagger
{
    /// <summary>
    /// Interface for tagging arrays of tokens with POS tags.
    /// </summary>
    public interface IPosTagger
    {
        /// <summary>
        /// Assigns POS tags to an ArrayList of words.
        /// </summary>
        /// <param name="tokens">List of Words from a sentence.</param>
        ArrayList Tag(ArrayList tokens);

        /// <summary>
        /// Assigns POS tags to an array of words.
        /// </summary>
        /// <param name="tokens">Words from a sentence.</param>
        string[] Tag(string[] tokens);


		/// <summary>
		/// Tag a String containing a space delimted sentence.
		/// </summary>
		/// <param name="sentence">A String containg a space delimited sentence.</param>
		string TagSentence(string sentence);
	}
}
