/*
 * Maps a part-of-speech tag list for XmlSerializer, with the tagset name as an attribute and each
 * tag element in the text corpus namespace read as one DSpinItem in Tags.
 */
using System.Xml.Serialization;
using System.Xml;

namespace Nlp.DSpin
{
    public class DSpinPOSTags
    {
        private string tagset;

        private DSpinItem[] tags;

        [XmlAttribute("tagset")]
	    public string Tagset {
		    get { return tagset; }
		    set { tagset = value; }
	    }

        [XmlElement(ElementName = "tag", Namespace = "http://www.dspin.de/data/textcorpus")]
        public DSpinItem[] Tags
        {
            get
            {
                return this.tags;
            }
            set
            {
                this.tags = value;
            }
        }
    }
}
