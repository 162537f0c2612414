/*
 * Lets XmlSerializer collect every sentence element of the text corpus namespace under the parent
 * into one DSpinSentence array.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Nlp.DSpin
{
    public class DSpinTnsSentences
    {
        private DSpinSentence[] sentences;

        [XmlElement(ElementName="sentence", Namespace="http://www.dspin.de/data/textcorpus")]
        public DSpinSentence[] Sentences
        {
            get { return sentences; }
            set { sentences = value; }
        }
    }
}
