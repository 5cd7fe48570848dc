/*
 * Property bags that store what they are given and hold no logic: CustomControl carries ids and
 * table or column names, DetailPageDataItem pairs a field with its text value, and
 * DropDownDataList pairs an id with display text.
 */
using System;

namespace zalveRen.Core.Common
{
    public class CustomControl
    {
        public int Id { get; set; }
        public Int32 ExplorerViewId { get; set; }
        public Int32? IP2StaticDataId { get; set; }
        public Int32? ExplorerLookupId { get; set; }
        public string MappingName { get; set; }
        public string DataTable { get; set; }
        public string PrimaryKey { get; set; }
        public string DisplayName { get; set; }
        public string UpdateForeignKey { get; set; }
    }
    /// <summary>
    /// Marked for runtime serializers that honour the attribute. It has no parameterless
    /// constructor, so both values must be passed in.
    /// </summary>
    [Serializable]
    public class DetailPageDataItem
    {
        public string Field { get; set; }
        public string Value { get; set; }
        public DetailPageDataItem(string field, string value)
        {
            Field = field;
            Value = value;
        }

    }
    
    public class DropDownDataList
    { 
        public DropDownDataList(string Id, string DisplayName)
        {
            this.Id = Id;
            this.DisplayName = DisplayName;
        }
        /// <summary>
        /// Leaves Id and DisplayName null, for use with object initializers.
        /// </summary>
        public DropDownDataList() { }
        public string Id { get; set; }
        public string DisplayName { get; set; }
    }
}
