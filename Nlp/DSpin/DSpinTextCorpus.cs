using System.Xml;
using System.Xml.Serialization;

namespace Nlp.DSpin
{
    /// <summary>
    /// The text corpus: its tokens, its sentences and their POS tags, each an element of the
    /// textcorpus namespace.
    /// </summary>
    public class DSpinTextCorpus
    {
        private DSpinTnsTokens tokens;
        private DSpinTnsSentences sentences;
        private DSpinPOSTags posTags;

        [XmlElement(ElementName = "tokens", Namespace = "http://www.dspin.de/data/textcorpus")]
        public DSpinTnsTokens Tokens
        {
            get { return tokens; }
            set { tokens = value; }
        }

        [XmlElement(ElementName = "sentences", Namespace = "http://www.dspin.de/data/textcorpus")]
        public DSpinTnsSentences Sentences
        {
            get { return sentences; }
            set { sentences = value; }
        }

        [XmlElement(ElementName = "POStags", Namespace = "http://www.dspin.de/data/textcorpus")]
        public DSpinPOSTags POStags
        {
            get { return posTags; }
            set { posTags = value; }
        }
    }
}
