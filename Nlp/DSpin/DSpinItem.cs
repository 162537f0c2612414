using System.Xml;
using System.Xml.Serialization;

namespace Nlp.DSpin
{
    /// <summary>
    /// One annotation element, such as a POS tag: the IDs of the tokens it annotates as an
    /// attribute and its value as element content.
    /// </summary>
    public class DSpinItem
    {
        private string tokenIds;
        private string text;

        [XmlAttribute("tokenIDs")]
        public string TokenIds
        {
            get { return tokenIds; }
            set { tokenIds = value; }
        }

        [XmlText]
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
    }
}
