/*
 * Reads grid column settings for explorer views through two typed-dataset table adapters and
 * through EquipContext queries. The constructor points both adapters at the EquipConnectionString
 * entry in configuration, so that entry must exist before any method can run. A user's default
 * columns come back with HTML entities in their calculated field definitions turned back into SQL
 * characters. The column list produced by qGetGridColumnsByView can then be mapped back to
 * ExplorerGridColumn entities one id at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using zalveRen.Core.Data;
using zalveRen.Core.Data.dsEquipTableAdapters;
using zalveRen.Core.Ixveren;
using zalveRen.Core.Grid;
using zalveRen.Data;

namespace zalveRen.Business.Service.Explorer
{
    /// <summary>
    /// Class to handle all things related to column settings.
    /// </summary>
    public class GridColumnService
    {
        private qBRINERIA_GetViewFieldExplorerMappingTableAdapter adapter;
        private dsEquip.qBRINERIA_GetViewFieldExplorerMappingDataTable table;
        private ExplorerGridColumnTableAdapter gridColumnAdapter;
        private dsEquip.ExplorerGridColumnDataTable gridColumnDataTable;

        #region Constructor
        public GridColumnService()
        {
            adapter = new qBRINERIA_GetViewFieldExplorerMappingTableAdapter();
            // A missing EquipConnectionString entry makes the indexer return null, and reading
            // ConnectionString from it then throws NullReferenceException.
            adapter.Connection.ConnectionString = ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;
            table = new dsEquip.qBRINERIA_GetViewFieldExplorerMappingDataTable();

            gridColumnAdapter = new ExplorerGridColumnTableAdapter();
            gridColumnAdapter.Connection.ConnectionString = ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;
            gridColumnDataTable = new dsEquip.ExplorerGridColumnDataTable();
        }
        #endregion

        #region Methods
        public dsEquip.qBRINERIA_GetViewFieldExplorerMappingDataTable GetGridColumnMapping(ExplorerView explorerView)
        {
            // The view is sent twice: once as its int value and once as the object name that
            // IxverenView resolves for it.
            return adapter.Get((int)explorerView, IxverenView.GetViewObjectName(explorerView));
        }

        public dsEquip.ExplorerGridColumnDataTable GetDefaultUserColumnsByView(string userId, ExplorerView explorerView)
        {
            dsEquip.ExplorerGridColumnDataTable dt = gridColumnAdapter.GetDefaultUserColumnsByView(userId, (int)explorerView);

            //this allows the calculated field Definition to updated with the correct characters for the SQL being passed.
            foreach (DataColumn column in dt.Columns)
            {
                // Assigning to a read-only DataColumn throws ReadOnlyException, so every column is
                // unlocked before the definitions are rewritten.
                if (column.ReadOnly)
                {
                    column.ReadOnly = false;
                }
            }
            foreach (dsEquip.ExplorerGridColumnRow r in dt)
            {
                // &amp; is decoded first, so "&amp;gt;" ends up as ">" and not as "&gt;".
                r.CalculatedFieldDefinition = r.CalculatedFieldDefinition.Replace("&amp;", "&");
                // For example, "a &gt; 5 AND b &lt; 3" becomes "a > 5 AND b < 3", and "&lt;&gt;"
                // becomes "<>".
                r.CalculatedFieldDefinition = r.CalculatedFieldDefinition.Replace("&gt;", ">");
                r.CalculatedFieldDefinition = r.CalculatedFieldDefinition.Replace("&lt;", "<");
            }
            //then the readonly is set back to true for normal usage.
            foreach (var column in dt.Columns)
            {
                ((DataColumn)column).ReadOnly = true;
            }

            // Every column of the returned table is now read-only, including any that were
            // writable when loaded, so callers can't edit its rows without lifting the flag again.
            return dt;
        }

        public List<ColumnSchema> GetGridColumnsByUserId(int ViewId, int Mode, string UserId)
        {
                EquipContext db = new EquipContext();
                string sSql = " exec qGetGridColumnsByView @ViewId, @Mode, @UserId";
                SqlParameter viewIdParam = new SqlParameter("@ViewId", ViewId);
                SqlParameter modeParam = new SqlParameter("@Mode", Mode);
                SqlParameter userIdParam = new SqlParameter("@UserId", UserId);
                // Result columns are mapped onto ColumnSchema properties by name, and ViewId, Mode
                // and UserId reach the procedure in that order.
                return db.Database.SqlQuery<ColumnSchema>(sSql, viewIdParam, modeParam, userIdParam).ToList();
        }

        public List<ExplorerGridColumn> GetColumnItemById(List<ColumnSchema> ColumnSchemas)
        {
            var db = new EquipContext();
            var columns = new List<ExplorerGridColumn>();
            foreach (var column in ColumnSchemas)
            {
                // Convert.ToInt32 turns a null Id into 0, which then looks up the column with id
                // 0.
                var intid = Convert.ToInt32(column.Id);
                // Each schema entry costs one query, and an id with no match adds null, so the
                // result keeps the same count and order as the input list.
                columns.Add(db.ExplorerGridColumn.Where(e => e.Id == intid).FirstOrDefault());
            }

            return columns;
        }
        #endregion
    }
}
