/*
 * Loads, saves, copies and soft-deletes web grid layouts and their column details through typed
 * dataset table adapters, and records per-user layout choices and access flags.
 * GetWebLayoutByLayoutId fills the shared ds, and UpdateWebLayout, CopyLayout and DeleteLayout
 * then save what it holds. A layout must therefore be loaded before it is changed or saved. Most
 * other queries return fresh DataTables straight from the adapters.
 */
using zalveRen.Core.Data;
using zalveRen.Core.Ixveren;
using dsEquipTableAdapters = zalveRen.Core.Data.dsEquipTableAdapters;

namespace zalveRen.Business.Service.WebLayout
{
    public class WebLayoutService
    {
        /// <summary>
        /// Shared working dataset: the layout and details tables filled here are what the update,
        /// copy and delete methods save.
        /// </summary>
        public dsEquip ds { get; set; }

        private dsEquipTableAdapters.BRINERIA_WebLayoutTableAdapter layoutAdapter;

        private dsEquipTableAdapters.BRINERIA_WebLayoutDetailsTableAdapter layoutDetailAdapter;

        private dsEquipTableAdapters.WebLayoutUserTableAdapter layoutUserAdapter;

        private dsEquipTableAdapters.pBRINERIA_UserLayoutsTableAdapter userLayoutAdapter;

        private dsEquipTableAdapters.BRINERIA_UserTableAdapter userAdapter;

        private dsEquipTableAdapters.pBRINERIA_UserAccessTableAdapter userAccessAdapter;

        /// <summary>
        /// Every adapter is pointed at the EquipConnectionString entry from configuration; a
        /// missing entry makes construction fail.
        /// </summary>
        public WebLayoutService()
        {
            this.layoutAdapter = new zalveRen.Core.Data.dsEquipTableAdapters.BRINERIA_WebLayoutTableAdapter();
            this.layoutAdapter.Connection.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;

            this.layoutDetailAdapter = new zalveRen.Core.Data.dsEquipTableAdapters.BRINERIA_WebLayoutDetailsTableAdapter();
            this.layoutDetailAdapter.Connection.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;

            this.layoutUserAdapter = new zalveRen.Core.Data.dsEquipTableAdapters.WebLayoutUserTableAdapter();
            this.layoutUserAdapter.Connection.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;

            this.userLayoutAdapter = new zalveRen.Core.Data.dsEquipTableAdapters.pBRINERIA_UserLayoutsTableAdapter();
            this.userLayoutAdapter.Connection.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;

            this.userAdapter = new zalveRen.Core.Data.dsEquipTableAdapters.BRINERIA_UserTableAdapter();
            this.userAdapter.Connection.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;

            this.userAccessAdapter = new zalveRen.Core.Data.dsEquipTableAdapters.pBRINERIA_UserAccessTableAdapter();
            this.userAccessAdapter.Connection.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;



            this.ds = new dsEquip();
        }

        public dsEquip.BRINERIA_WebLayoutDataTable GetWebLayouts()
        {
            return this.layoutAdapter.Get();
        }

        public bool IsDisplayLayoutInUse(int id)
        {
            return this.userAdapter.DisplayLayoutInUse(id) > 0;
        }

        public void GetWebLayoutByLayoutId(int layoutId)
        {
            // Details are filled only when exactly one layout row matches, so an unknown id leaves
            // the details table as it was.
            if (this.layoutAdapter.FillByWebLayoutId(this.ds.BRINERIA_WebLayout, layoutId) == 1)
            {
                this.layoutDetailAdapter.FillByWebLayoutId(this.ds.BRINERIA_WebLayoutDetails, layoutId);
            }
        }

        public dsEquip.BRINERIA_WebLayoutDataTable GetWebLayoutsByExplorerId(ExplorerView view)
        {
            return this.layoutAdapter.GetByExplorerViewId((int) view);
        }

        public dsEquip.WebLayoutUserDataTable GetAllUsers()
        {
            return this.layoutUserAdapter.Get();
        }

        public dsEquip.BRINERIA_WebLayoutDetailsDataTable GetColumnsForUserAndView(string userId, ExplorerView view)
        {
            int webLayoutId = 0;

            // A user id matching no row, or more than one, yields null rather than a column list.
            if (this.userAdapter.FillByUserId(ds.BRINERIA_User, userId) != 1)
            {
                return null;
            }

            // Views other than Asset and Job, and a null layout id on the user row, leave
            // webLayoutId at 0, and the details for id 0 are returned.
            if (view == ExplorerView.Asset)
            {
                if (ds.BRINERIA_User[0].IsAssetDetailsLayoutIdNull())
                {
                    webLayoutId = 0;
                }
                else
                {
                    webLayoutId = ds.BRINERIA_User[0].AssetDetailsLayoutId;
                }
               
            }
            else if (view == ExplorerView.Job)
            {
                if (ds.BRINERIA_User[0].IsJobDetailsLayoutIdNull())
                {
                    webLayoutId = 0;
                }
                else
                {
                    webLayoutId = ds.BRINERIA_User[0].JobDetailsLayoutId;
                }
            }

            return this.layoutDetailAdapter.GetByWebLayoutId(webLayoutId);
        }

        public void UpdateWebLayout()
        {
            this.layoutAdapter.Update(this.ds.BRINERIA_WebLayout);
            this.layoutDetailAdapter.Update(this.ds.BRINERIA_WebLayoutDetails);
        }

        public void UpdateUserWebLayout(string userId, int asseDetailsLayoutId, int jobDetailsLayoutId)
        {
            // The adapter's Get call is used only for its effect; its result is dropped.
            this.userLayoutAdapter.Get(userId, asseDetailsLayoutId, jobDetailsLayoutId);
        }

        public void UpdateUserAccess(string userId, bool ShowAssets, bool ShowJobs, bool ShowServiceHistory)
        {
            // Flags are passed on as assets, service history, jobs, not in this method's parameter
            // order.
            this.userAccessAdapter.Get(userId, ShowAssets, ShowServiceHistory, ShowJobs);
        }

        public void CopyLayout(int layoutId)
        {
            this.GetWebLayoutByLayoutId(layoutId);

            dsEquip dsCopy = new dsEquip();

            // When the source layout is not found the new tables stay empty and the two Update
            // calls below have nothing to insert.
            if (this.ds.BRINERIA_WebLayout.Rows.Count == 1)
            {
                dsEquip.BRINERIA_WebLayoutRow row = dsCopy.BRINERIA_WebLayout.NewBRINERIA_WebLayoutRow();
                row.WebLayoutName = "Copy of " + this.ds.BRINERIA_WebLayout[0].WebLayoutName; 
                row.ExplorerViewId = this.ds.BRINERIA_WebLayout[0].ExplorerViewId;
                row.IsDeleted = 0;
                dsCopy.BRINERIA_WebLayout.AddBRINERIA_WebLayoutRow(row);
                
                foreach (dsEquip.BRINERIA_WebLayoutDetailsRow layoutCol in this.ds.BRINERIA_WebLayoutDetails.Rows)
                {
                    // Each copied column is tied to the new header row rather than the source, and
                    // keeps its grid column id, field name, heading and ordinal.
                    dsCopy.BRINERIA_WebLayoutDetails.AddBRINERIA_WebLayoutDetailsRow(
                        layoutCol.ExplorerGridColumnId, 
                        row, 
                        layoutCol.FieldName,
                        layoutCol.ColumnHeading, 
                        layoutCol.Ordinal);
                }
            }
            // The header is saved before the details so the new layout row exists in the database
            // before the detail rows that point to it are inserted.
            this.layoutAdapter.Update(dsCopy.BRINERIA_WebLayout);
            this.layoutDetailAdapter.Update(dsCopy.BRINERIA_WebLayoutDetails);
        }

        public void DeleteLayout(int layoutId)
        {
            this.GetWebLayoutByLayoutId(layoutId);

            if (this.ds.BRINERIA_WebLayout.Rows.Count == 1)
            {
                // A soft delete: the layout row is only flagged, and its detail rows are saved
                // unchanged rather than removed.
                this.ds.BRINERIA_WebLayout[0].IsDeleted = 1;
            }

            this.layoutDetailAdapter.Update(this.ds.BRINERIA_WebLayoutDetails);
            this.layoutAdapter.Update(this.ds.BRINERIA_WebLayout);
        }

        public bool DuplicateLayoutName(string LayoutName)
        {
            bool rtn = false;

            // Exactly one match counts as a duplicate; two or more rows with the name return
            // false.
            if (this.layoutAdapter.GetByWebLayoutName(LayoutName).Rows.Count == 1)
            {
                rtn = true;
            }
            return rtn;
        }
    }
}
