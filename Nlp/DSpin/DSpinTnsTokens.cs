/*
 * Lets XmlSerializer collect every token element of the text corpus namespace under the parent
 * into one DSpinToken array.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Nlp.DSpin
{
    public class DSpinTnsTokens
    {
        private DSpinToken[] tokens;

        [XmlElement(ElementName="token", Namespace="http://www.dspin.de/data/textcorpus")]
        public DSpinToken[] Tokens
        {
            get { return tokens; }
            set { tokens = value; }
        }
    }
}
