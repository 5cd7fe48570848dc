using System.Collections.Generic;
using System.Xml.Serialization;

namespace zalveRen.Core.XML.JobLogging
{
    /// <summary>
    /// Same root name as the tabbed layouts, but fields sit directly under LayoutFields with no
    /// tabs.
    /// </summary>
    [XmlRoot("DetailsLayout")]
    public class JobDetailsLayout
    {
        [XmlAttribute("PageName")]
        public string PageName { get; set; }

        [XmlArray("LayoutFields")]
        [XmlArrayItem("TabField")]
        public List<TabField> LayoutFields { get; set; }
    }

    /// <summary>
    /// Separate from the SelmeZas TabField, so changes to one do not reach the other.
    /// </summary>
    public class TabField
    {
        [XmlAttribute("Field")]
        public string Field { get; set; }

        [XmlAttribute("Label")]
        public string Label { get; set; }

        [XmlAttribute("Visible")]
        public bool Visible { get; set; }

        /// <summary>
        /// An absent attribute deserialises as false.
        /// </summary>
        [XmlAttribute("Required")]
        public bool Required { get; set; }
    }
}
