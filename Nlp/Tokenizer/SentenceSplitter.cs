/*
 * Groups an ordered run of token spans into sentences, ending a sentence right after a span whose
 * text is one of the fixed delimiter tokens. The delimiter stays in that sentence. Each sentence's
 * text is cut from the original string, so the spacing between its tokens is kept.
 */
using System;
using System.Collections.Generic;

namespace Nlp.Tokenizer
{
    public class SentenceSplitter
    {
        public Sentence[] Split(string originalText, ref Span[] spans)
        {
            List<Sentence> sentences = new List<Sentence>();

            List<Span> currentSentence = new List<Span>();
            for (int i = 0; i < spans.Length; i++)
            {                
                Span s = spans[i];
                currentSentence.Add(s);

                // Check for predefined delimiters
                if (s.Text == "." || s.Text == "?" || s.Text == "!"
                        || s.Text == ":" || s.Text == "...")
                {                    
                    // The slice runs from the first span's Index to the last span's Index plus
                    // Length. For example, "Hi" at 0 and "." at 2 with length 1 give Substring(0,
                    // 3) = "Hi.". Spans must index into originalText in increasing order.
                    string textSentence = originalText.Substring( currentSentence[0].Index, 
                                                            currentSentence[currentSentence.Count-1].Index-currentSentence[0].Index +
                                                            currentSentence[currentSentence.Count-1].Length);
                    Sentence sentence = new Sentence(textSentence, currentSentence.ToArray());
                    sentences.Add(sentence);

                    currentSentence = new List<Span>();     // new sentence
                }
            }

            // Spans after the last delimiter still form a final sentence. With no spans at all,
            // the result is an empty array.
            if (currentSentence.Count > 0)
            {
                string textSentence = originalText.Substring(currentSentence[0].Index, 
                                                        currentSentence[currentSentence.Count-1].Index-currentSentence[0].Index+
                                                        currentSentence[currentSentence.Count-1].Length);
                Sentence sentence = new Sentence(textSentence, currentSentence.ToArray());
                sentences.Add(sentence);
            }

            return sentences.ToArray();
        }
    }
}
