/*
 * Holds the same per-user identity, filters and asset and job explorer grids as the SelmeZas
 * session, plus three flags for showing assets, jobs and service history.
 */
using zalveRen.Core.Grid;

namespace zalveRen.Core.WebUser
{
    public class TBSUserSession
    {
        public string UserId { get; set; }
        public string LoginName { get; set; }
        public string PersonnelShortName { get; set; }
        public string AssetBaseFilter { get; set; }
        public string JobBaseFilter { get; set; }
        public ExplorerGrid AssetExplorerGrid { get; set; }
        public ExplorerGrid JobExplorerGrid { get; set; }
        public bool ShowAssets { get; set; }
        public bool ShowJobs { get; set; }
        public bool ShowServiceHistory { get; set; }
        /// <summary>
        /// Leaves every string and grid null and every flag false, so the properties can be filled
        /// in afterwards.
        /// </summary>
        public TBSUserSession()
        {

        }
        /// <summary>
        /// Copies each argument into its property without checks, so null arguments stay null; the
        /// asset filter arrives as assetBaseFiler.
        /// </summary>
        public TBSUserSession(string userId, string loginName, string personnelShortName, string assetBaseFiler, string jobBaseFilter, ExplorerGrid assetExplorerGrid, ExplorerGrid jobExplorerGrid, bool showAssets, bool showJobs, bool showServiceHistory)
        {
            UserId = userId;
            LoginName = loginName;
            PersonnelShortName = personnelShortName;
            AssetBaseFilter = assetBaseFiler;
            JobBaseFilter = jobBaseFilter;
            AssetExplorerGrid = assetExplorerGrid;
            JobExplorerGrid = jobExplorerGrid;
            ShowAssets = showAssets;
            ShowJobs = showJobs;
            ShowServiceHistory = showServiceHistory;
        }
    }
}
