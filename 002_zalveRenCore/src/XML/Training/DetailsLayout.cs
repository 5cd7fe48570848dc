/*
 * XmlSerializer mapping for the training page layout, with the same DetailsLayout, LayoutTabs and
 * TabFields nesting as the other layouts but a narrower field description.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace zalveRen.Core.XML.Training
{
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

        public List<TabField> TabFields { get; set; }

    }

    /// <summary>
    /// Only Field, Label, Visible and ReadOnly are read; attributes such as DataType or Format in
    /// the XML are skipped during deserialization.
    /// </summary>
    public class TabField
    {
        [XmlAttribute("Field")]
        public string Field { get; set; }

        [XmlAttribute("Label")]
        public string Label { get; set; }

        [XmlAttribute("Visible")]
        public bool Visible { get; set; }

        [XmlAttribute("ReadOnly")]
        public bool ReadOnly { get; set; }
    }
}
