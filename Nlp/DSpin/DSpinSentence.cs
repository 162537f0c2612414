using System.Xml;
using System.Xml.Serialization;

namespace Nlp.DSpin
{
    /// <summary>
    /// One sentence element: its ID and the space-separated IDs of its tokens, as attributes.
    /// </summary>
    public class DSpinSentence
    {
        private string id;
        private string tokenIds;

        [XmlAttribute("ID")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlAttribute("tokenIDs")]
        public string TokenIds
        {
            get { return tokenIds; }
            set { tokenIds = value; }
        }
    }
}
