/*
 * Loads detail-page layout definitions from XML files into typed objects. Each of the four methods
 * deserializes one file into a different layout class from its own namespace, so the file's root
 * element must match the class chosen. Names are fully qualified because several of these
 * namespaces share the class name DetailsLayout.
 */
using System.IO;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using zalveRen.Core.XML.JobLogging;
using zalveRen.Core.XML.MTSDetails;
using zalveRen.Core.XML.Training;
using zalveRen.Core.XML.SelmeZas;

namespace zalveRen.Business.XMLService
{
    public class DetailsLayoutService
    {
        public static zalveRen.Core.XML.Training.DetailsLayout ReadTrainingDetailsLayout(string filename)
        {
            // A new XmlSerializer is built on each call. Malformed XML or a mismatched root makes
            // Deserialize throw InvalidOperationException.
            XmlSerializer serializer = new XmlSerializer(typeof(zalveRen.Core.XML.Training.DetailsLayout));
            // XmlReader.Create treats filename as a path or URI. The using block closes the reader
            // even when deserialization throws.
            using (XmlReader reader = XmlReader.Create(filename))
            {
                return (zalveRen.Core.XML.Training.DetailsLayout)serializer.Deserialize(reader);
            }
        }

        public static zalveRen.Core.XML.SelmeZas.DetailsLayout ReadSelmeZasDetailsLayout(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(zalveRen.Core.XML.SelmeZas.DetailsLayout));
            using (XmlReader reader = XmlReader.Create(filename))
            {
                return (zalveRen.Core.XML.SelmeZas.DetailsLayout)serializer.Deserialize(reader);
            }
        }

        public static zalveRen.Core.XML.JobLogging.JobDetailsLayout ReadJobLoggingDetailsLayout(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(zalveRen.Core.XML.JobLogging.JobDetailsLayout));
            using (XmlReader reader = XmlReader.Create(filename))
            {
                return (zalveRen.Core.XML.JobLogging.JobDetailsLayout)serializer.Deserialize(reader);
            }
        }

        public static zalveRen.Core.XML.MTSDetails.DetailsLayout ReadMTSDetailsLayout(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(zalveRen.Core.XML.MTSDetails.DetailsLayout));
            using (XmlReader reader = XmlReader.Create(filename))
            {
                return (zalveRen.Core.XML.MTSDetails.DetailsLayout)serializer.Deserialize(reader);
            }
        }

    }
}
