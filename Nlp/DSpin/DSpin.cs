/*
 * Maps the D-Spin root element for XmlSerializer: a version attribute plus MetaData and TextCorpus
 * child elements, each in its own XML namespace. The xmlns field makes the data namespace the
 * default when the document is written.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Nlp.DSpin
{
    [XmlRoot("D-Spin", Namespace = "http://www.dspin.de/data")]
    public class DSpin
    {
        public const string DSpinVersion = "3.0";

        private DSpinMetaData metaData = null;
        private DSpinTextCorpus textCorpus;
        private string version;
        /// <summary>
        /// The empty prefix declares the default namespace, so the root element is written without
        /// a prefix.
        /// </summary>
        [XmlNamespaceDeclarations]
        public XmlSerializerNamespaces xmlns = new XmlSerializerNamespaces(
        new XmlQualifiedName[] { new XmlQualifiedName(string.Empty, "http://www.dspin.de/data") });

        /// <summary>
        /// With qualified form, a MetaData element in any other namespace is skipped on reading,
        /// which leaves MetaData null.
        /// </summary>
        [XmlElement(ElementName = "MetaData", Namespace = "http://www.dspin.de/data/metadata", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public DSpinMetaData MetaData
        {
            get
            {
                return metaData;
            }
            set
            {
                this.metaData = value;
            }
        }
        [XmlElement(ElementName = "TextCorpus", Namespace = "http://www.dspin.de/data/textcorpus", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public DSpinTextCorpus TextCorpus
        {
            get
            {
                return this.textCorpus;
            }
            set
            {
                this.textCorpus = value;
            }
        }

        [XmlAttribute("version")]
        public string Version
        {
            get
            {
                return this.version;
            }
            set
            {
                this.version = value;
            }
        }



    }

}
