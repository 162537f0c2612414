namespace Nlp.Tokenizer
{
    /// <summary>
    /// A sentence's text with its tokens; the spans keep their offsets into the text that was
    /// split.
    /// </summary>
    public class Sentence : Annotation
    {
        private Span[] spans;

        public Sentence(string text, Span[] spans)
            : base(text)
        {
            this.spans = spans;
        }

        public Span[] Spans
        {
            get { return spans; }
        }
    }
}
