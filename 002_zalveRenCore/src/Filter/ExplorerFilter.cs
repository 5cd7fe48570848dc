/*
 * Holds one saved explorer filter as plain settable properties: name and description, owner and
 * sharing, the view it belongs to, the filter body and type, and Outlook field matching.
 */
namespace zalveRen.Core.Filter
{
    public class ExplorerFilter
    {
        public string ExplorerFilterId { get; set; }
        public string ExplorerFilterName { get; set; }
        public string ExplorerFilterDescription { get; set; }
        public bool Shared { get; set; }
        public string UserId { get; set; }
        public int ViewId { get; set; }
        public string Filter { get; set; }
        public int FilterType { get; set; }
        public string OutlookFieldName { get; set; }
        public string OutlookComparator { get; set; }
        public bool? Default { get; set; }
    }
}
