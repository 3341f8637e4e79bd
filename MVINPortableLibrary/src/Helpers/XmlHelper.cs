/*
 * Converts objects to XML text and back with an XmlSerializer built for the type argument T.
 * Serialize writes into an in-memory StringWriter and returns its text. Deserialize reads through
 * an XmlReader set to prohibit DTDs, so input that carries a DOCTYPE fails with an exception and
 * is not processed.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace MVINPortableLibrary.Helpers
{
    public class XmlHelper
    {
        public static string Serialize<T>(T dataToSerialize)
        {
            var stringwriter = new System.IO.StringWriter();
            var serializer = new XmlSerializer(typeof(T));
            serializer.Serialize(stringwriter, dataToSerialize);
            return stringwriter.ToString();
        }

        public static T Deserialize<T>(string xmlText)
        {
            var stringReader = new StringReader(xmlText);
            var serializer = new XmlSerializer(typeof(T));
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit };
            using (var xmlReader = XmlReader.Create(stringReader, settings))
            {
                return (T)serializer.Deserialize(xmlReader);
            }
        }
    }
}
