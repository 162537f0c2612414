/*
 * Maps one token element of a text corpus for XmlSerializer: its ID, start and end come from
 * attributes and its text from the element content.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Nlp.DSpin
{
    public class DSpinToken
    {
        private string id;
        private string text;
        private int start;
        private int end;

        [XmlAttribute("ID")]
        public string Id 
        {
            get { return id; }
            set { id = value; }
        }

        [XmlText]
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// A missing start or end attribute leaves the value at 0, since the setter is never
        /// called.
        /// </summary>
        [XmlAttribute("start")]
        public int Start
        {
            get
            {
                return start;
            }
            set
            {
                start = value;
            }
        }

        [XmlAttribute("end")]
        public int End
        {
            get
            {
                return end;
            }
            set
            {
                end = value;
            }
        }
    }
}
