/*
 * Declares the tns prefix for the metadata namespace on the serialized element.
 */
using System.Xml.Serialization;

namespace Nlp.DSpin
{
    public class DSpinMetaData {

        [XmlNamespaceDeclarations]
        public XmlSerializerNamespaces xmlns = new XmlSerializerNamespaces();
        
        public DSpinMetaData() {
            xmlns.Add("tns", "http://www.dspin.de/data/metadata");
        }
    }
}
