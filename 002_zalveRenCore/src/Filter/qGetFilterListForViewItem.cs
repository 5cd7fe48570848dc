/*
 * Carries one row of a view's filter list with the same fields as ExplorerFilter minus the
 * nullable Default flag, as plain settable properties with no logic.
 */
namespace zalveRen.Core.Filter
{
    public class qGetFilterListForViewItem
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
    }
}
