/*
 * Per-user state: login identity, asset and job base filters, and the explorer grid objects for
 * assets and for jobs.
 */
using zalveRen.Core.Grid;

namespace zalveRen.Core.WebUser
{
    public class SelmeZaSession
    {
        public string UserId { get; set; }
        public string LoginName { get; set; }
        public string PersonnelShortName { get; set; }
        public string AssetBaseFilter { get; set; }
        public string JobBaseFilter { get; set; }
        public ExplorerGrid AssetExplorerGrid { get; set; }
        public ExplorerGrid JobExplorerGrid { get; set; }
    }
}
