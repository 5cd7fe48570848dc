using System.Collections.Generic;
using System.Xml.Serialization;

namespace zalveRen.Core.XML.SelmeZas
{
    /// <summary>
    /// Maps the SelmeZas page layout XML; the root element name is shared with the other layout
    /// namespaces, so each file is read with its own type.
    /// </summary>
    [XmlRoot("DetailsLayout")]
    public class DetailsLayout
    {
        [XmlAttribute("PageName")]
        public string PageName { get; set; }

        [XmlArray("LayoutTabs")]
        [XmlArrayItem("LayoutTab")]
        public List<LayoutTab> LayoutTabs { get; set; }
    }

    public class LayoutTab
    {
        [XmlAttribute("TabName")]
        public string TabName { get; set; }

        [XmlAttribute("Label")]
        public string Label { get; set; }

        /// <summary>
        /// Without XmlArray attributes this list serialises as a TabFields element wrapping
        /// TabField items.
        /// </summary>
        public List<TabField> TabFields { get; set; }

    }

    public class TabField
    {
        [XmlAttribute("Field")]
        public string Field { get; set; }

        [XmlAttribute("Options")]
        public string Options { get; set; }

        [XmlAttribute("Label")]
        public string Label { get; set; }

        [XmlAttribute("DataType")]
        public string DataType { get; set; }

        [XmlAttribute("Format")]
        public string Format { get; set; }

        /// <summary>
        /// XmlSerializer accepts only "true", "false", "1" or "0" here; an absent attribute leaves
        /// false.
        /// </summary>
        [XmlAttribute("ReadOnly")]
        public bool ReadOnly { get; set; }

        [XmlAttribute("Visible")]
        public bool Visible { get; set; }
    }
}
