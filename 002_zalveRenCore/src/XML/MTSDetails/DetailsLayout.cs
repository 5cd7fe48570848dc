/*
 * Maps a page layout XML file onto tabs of field descriptions through XmlSerializer: a
 * DetailsLayout root with a PageName attribute, a LayoutTabs element of LayoutTab items, and under
 * each tab a TabFields element whose TabField children carry all of their settings as attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace zalveRen.Core.XML.MTSDetails
{
    #region XML Classes

    /// <summary>
    /// Carries the same attributes as the SelmeZas layout but is its own type, so
    /// WebCustomControl, which takes the SelmeZas TabField, cannot accept it.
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
        /// Missing boolean attributes read as false, so a field with neither ReadOnly nor Visible
        /// comes out editable and hidden.
        /// </summary>
        [XmlAttribute("ReadOnly")]
        public bool ReadOnly { get; set; }

        [XmlAttribute("Visible")]
        public bool Visible { get; set; }
    }

    #endregion XML Classes

}
