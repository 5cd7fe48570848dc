/*
 * Caches the signed-in user's identity, base filter SQL, explorer grids and three panel visibility
 * flags in ASP.NET session state, and returns them as a TBSUserSession snapshot. The static
 * accessors reach the current request's session, so the values are per session. For the shared
 * entries they use the same keys as SelmeZaSessionService, and they add ShowAssets, ShowJobs and
 * ShowServiceHistory. GetCurrentSession triggers ReBuildSession when UserId is missing or the
 * login has changed, and ReBuildSession loads everything through the user, filter and grid
 * services.
 */
using System.Web;
using System.Configuration;

using zalveRen.Core.Grid;
using zalveRen.Core.Ixveren;
using zalveRen.Business.Service.Filter;
using zalveRen.Business.Service.Organisation;
using zalveRen.Business.Service.Explorer;
using zalveRen.Core.WebUser;



namespace zalveRen.Business.Service.User
{
    public class TBSUserSessionService
    {
        #region Session specifics
        /// <summary>
        /// Tests only the UserId entry; session state itself must be available, since its indexer
        /// is used directly.
        /// </summary>
        private static bool IsSessionNull
        {
            get { return HttpContext.Current.Session["UserId"] == null; }
        }

        private static string userId
        {
            get { return (string)HttpContext.Current.Session["UserId"]; }
            set { HttpContext.Current.Session["UserId"] = value; }
        }

        private static string loginName
        {
            get { return (string)HttpContext.Current.Session["LoginName"]; }
            set { HttpContext.Current.Session["LoginName"] = value; }
        }

        private static string personnelShortName
        {
            get { return (string)HttpContext.Current.Session["PersonnelShortName"]; }
            set { HttpContext.Current.Session["PersonnelShortName"] = value; }
        }

        private static string assetBaseFilter
        {
            get { return (string)HttpContext.Current.Session["AssetBaseFilter"]; }
            set { HttpContext.Current.Session["AssetBaseFilter"] = value; }
        }

        private static string jobBaseFilter
        {
            get { return (string)HttpContext.Current.Session["JobBaseFilter"]; }
            set { HttpContext.Current.Session["JobBaseFilter"] = value; }
        }



        private static ExplorerGrid assetExplorerGrid
        {
            get { return (ExplorerGrid)HttpContext.Current.Session["AssetExplorerGrid"]; }
            set { HttpContext.Current.Session["AssetExplorerGrid"] = value; }
        }

        private static ExplorerGrid jobExplorerGrid
        {
            get { return (ExplorerGrid)HttpContext.Current.Session["JobExplorerGrid"]; }
            set { HttpContext.Current.Session["JobExplorerGrid"] = value; }
        }

        /// <summary>
        /// Read with an unboxing cast, so the entry must already have been stored before it is
        /// read; ReBuildSession is where the three flags are set.
        /// </summary>
        private static bool showAssets
        {
            get { return (bool)HttpContext.Current.Session["ShowAssets"]; }
            set { HttpContext.Current.Session["ShowAssets"] = value; }
        }

        private static bool showJobs
        {
            get { return (bool)HttpContext.Current.Session["ShowJobs"]; }
            set { HttpContext.Current.Session["ShowJobs"] = value; }
        }

        private static bool showServiceHistory
        {
            get { return (bool)HttpContext.Current.Session["ShowServiceHistory"]; }
            set { HttpContext.Current.Session["ShowServiceHistory"] = value; }
        }
        #endregion
        /// <summary>
        /// Rebuilds for whatever name the identity carries, an empty one included; the result
        /// copies the session values, so assigning to its fields does not write them back.
        /// </summary>
        public static TBSUserSession GetCurrentSession()
        {


          TBSUserSession session = new TBSUserSession();

            if (IsSessionNull || loginName != HttpContext.Current.User.Identity.Name)
                ReBuildSession();

            session.LoginName = loginName;
            session.UserId = userId;
            session.PersonnelShortName = personnelShortName;
            session.AssetBaseFilter = assetBaseFilter;
            session.JobBaseFilter = jobBaseFilter;
            session.AssetExplorerGrid = assetExplorerGrid;
            session.JobExplorerGrid = jobExplorerGrid;
            session.ShowAssets = showAssets;
            session.ShowJobs = showJobs;
            session.ShowServiceHistory = showServiceHistory;



            return session;
        }

        public static void ReBuildSession()
        {
            // loginName is stored first so later calls compare equal; userId is then needed by the
            // filter, grid and panel-flag lookups below.
            loginName = HttpContext.Current.User.Identity.Name;

            UserService userService = new UserService();
            userId = userService.GetUserId(HttpContext.Current.User.Identity.Name);
            personnelShortName = userService.GetPersonnelNameByUsername(HttpContext.Current.User.Identity.Name);

            UserFilterService filterService = new UserFilterService();
            assetBaseFilter = filterService.GetBaseFiltersRestrictionsAsSql(ExplorerView.Asset, userId, personnelShortName);
            jobBaseFilter = filterService.GetBaseFiltersRestrictionsAsSql(ExplorerView.Job, userId, personnelShortName);

            GridColumnService gridService = new GridColumnService();
            // A one-column asset grid is swapped for the columns named in the
            // DefaultAssetSummaryColumns app setting when that setting exists; otherwise the
            // user's grid is kept.
            assetExplorerGrid = new ExplorerGrid(gridService.GetDefaultUserColumnsByView(userId, ExplorerView.Asset), gridService.GetGridColumnMapping(ExplorerView.Asset), ExplorerView.Asset);

            //AppSettings configuration override
            if (assetExplorerGrid.GridColumns.Count == 1 && ConfigurationManager.AppSettings["DefaultAssetSummaryColumns"] != null)
                assetExplorerGrid = new ExplorerGrid(ConfigurationManager.AppSettings["DefaultAssetSummaryColumns"], ExplorerView.Asset);

            // The job grid follows the same one-column rule, using DefaultJobSummaryColumns.
            jobExplorerGrid = new ExplorerGrid(gridService.GetDefaultUserColumnsByView(userId, ExplorerView.Job), gridService.GetGridColumnMapping(ExplorerView.Job), ExplorerView.Job);

            //AppSettings configuration override
            if (jobExplorerGrid.GridColumns.Count == 1 && ConfigurationManager.AppSettings["DefaultJobSummaryColumns"] != null)
                jobExplorerGrid = new ExplorerGrid(ConfigurationManager.AppSettings["DefaultJobSummaryColumns"], ExplorerView.Job);

            //show panels

            showAssets = userService.GetShowAssetsByUserId(userId);
            // This call and the next reuse the same UserService instance, whose user table the
            // showAssets lookup above has already filled, so they can find the row without another
            // query; a user with no row gets false for all three flags.
            showJobs = userService.GetShowJobsByUserId(userId);
            showServiceHistory = userService.GetShowServiceHistoryByUserId(userId);


        }
    }
}
