/*
 * Builds SQL WHERE-clause text that restricts explorer grids, either for a signed-in user or for
 * anonymous login. For a user, it starts from the restriction string that a stored-procedure
 * adapter returns. It then appends each of the user's base filters, converted to SQL by
 * IxverenFilter and joined with AND, and puts the user's name and id in place of the placeholder
 * tokens. For anonymous login, it reads the Location, Site and Branch rows flagged for it and
 * joins one IN list per table with OR.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Configuration;
using zalveRen.Core.Data;
using zalveRen.Core.Data.dsEquipTableAdapters;
using zalveRen.Core.Ixveren;
using zalveRen.Data;

namespace zalveRen.Business.Service.Filter
{
    /// <summary>
    /// Service class that contains methods to handle user specific filtering.
    /// Before accessing the database it checks if a user specific filter should be applied.
    /// If one or more filters apply, those filters are returned to the client.
    /// </summary>
    public class UserFilterService
    {
        private BRINERIA_GetBaseFiltersByUserIdTableAdapter baseFilterAdapter;
        private dsEquip.BRINERIA_GetBaseFiltersByUserIdDataTable baseFilterTable;
        private BRINERIA_GetUserRestrictionsTableAdapter restrictionsAdapter;

        #region Constructor
        public UserFilterService()
        {
            // set up the base filter adapter
            baseFilterAdapter = new BRINERIA_GetBaseFiltersByUserIdTableAdapter();
            // Both adapters read the EquipConnectionString configuration entry, so a missing entry
            // makes the constructor throw.
            baseFilterAdapter.Connection.ConnectionString = ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;
            baseFilterTable = new dsEquip.BRINERIA_GetBaseFiltersByUserIdDataTable();

            // set up the restictions adapter
            restrictionsAdapter = new BRINERIA_GetUserRestrictionsTableAdapter();
            restrictionsAdapter.Connection.ConnectionString = ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;
        }
        #endregion

        #region Methods
        public dsEquip.BRINERIA_GetBaseFiltersByUserIdDataTable GetBaseFilters(ExplorerView explorerViewId, string userId)
        {
            // The adapter takes the user id first and the view's int value second, the reverse of
            // this method's parameter order.
            return baseFilterAdapter.Get(userId, (int)explorerViewId);
        }

        public string GetUserRestrictions(string userId, SQLView SqlViewId)
        {
            // The adapter receives restrictions by ref, and the method returns whatever text it
            // holds once the call is done, or the empty string if it is left unchanged.
            string restrictions = "";
            restrictionsAdapter.Get(userId, (int)SqlViewId, ref restrictions);
            return restrictions;
        }

        // This method has been implemented, to showcase how the filters can be conveted into SQL.
        public string GetBaseFiltersRestrictionsAsSql(ExplorerView explorerViewId, string userId, string personnelShortName)
        {
            string SQL = "";
            // The SQL view is looked up from the explorer view's enum member name passed as a
            // string.
            SQL = this.GetUserRestrictions(userId, IxverenEntity.GetSqlView(explorerViewId.ToString()));

            foreach (dsEquip.BRINERIA_GetBaseFiltersByUserIdRow filterDataRow in this.GetBaseFilters(explorerViewId, userId))
            {
                // AND is added only when text already exists, so restrictions "R" plus filters F1
                // and F2 give "R AND ( F1 ) AND ( F2 )", while no restrictions give "( F1 ) AND (
                // F2 )".
                if (!string.IsNullOrEmpty(SQL))
                {
                    SQL = SQL + " AND ";
                }
                // convert the filter to SQL
                IxverenFilter filter = new IxverenFilter(filterDataRow.Filter, IxverenEntity.GetDBXEntityType(explorerViewId.ToString()), (FilterClass)filterDataRow.FilterType);
                SQL = SQL + "( " + filter.GetFilterAsSQL() + " )";

                // WhoAmI runs inside the loop, so placeholders in the restriction text are
                // replaced only when at least one base filter row exists.
                SQL = WhoAmI(SQL, userId, personnelShortName);
            }
            
            return SQL;
        }

        public string GetLookFilterAsSql(ExplorerView explorerViewId, string lookUpFilter)
        {
             // The lookup filter is converted as an ExplorerAnonymousFilter, and no user
             // placeholders are replaced in the result.
             return new IxverenFilter(lookUpFilter, IxverenEntity.GetDBXEntityType(explorerViewId.ToString()), FilterClass.ExplorerAnonymousFilter).GetFilterAsSQL();
        }

        /// <summary>
        /// Replaces the @@CURRENTUSERNAME and @@CURRENTUSERID with the users name and id.
        /// </summary>
        /// <param name="personnelShortName">The personnel's short name.</param>
        public string WhoAmI(string sql, string userId, string personnelShortName)
        {
            if (sql.Contains("@@CURRENTUSERNAME"))
            {
                    // Single quotes are doubled as in a SQL string literal, so the value a'b is
                    // inserted as a''b, and a null name or id becomes empty text.
                    sql = sql.Replace("@@CURRENTUSERNAME", (personnelShortName ?? "").Replace("'", "''"));
            }
            if (sql.Contains("@@CURRENTUSERID"))
            {
                sql = sql.Replace("@@CURRENTUSERID", (userId ?? "").Replace("'", "''"));
            }
            return sql;
        }

        public static string GetAnnonymousLoginSql(ExplorerView view)
        {
            // Each helper runs its own query, so one call makes three database round trips.
            string locationSql = GetLocationSql(view);
            string siteSql = GetSiteSql(view);
            string serviceSql = GetServiceSql(view);

            string whereClause = "";

            // Non-empty clauses are each wrapped in parentheses and joined with OR; flagged
            // location L1 and branch B1 on a non-asset view give ( LocationId IN ('L1') ) OR (
            // BranchId IN ('B1') ), spacing aside, and the result is empty when nothing is
            // flagged.
            if (!string.IsNullOrEmpty(locationSql))
            {
                whereClause = whereClause + " ( " + locationSql + " ) ";
            }
            if (!string.IsNullOrEmpty(siteSql))
            {
                if (!string.IsNullOrEmpty(whereClause))
                {
                    whereClause = whereClause + " OR ";
                }
                whereClause = whereClause + " ( " + siteSql + " ) ";
            }

            if (!string.IsNullOrEmpty(serviceSql))
            {
                if (!string.IsNullOrEmpty(whereClause))
                {
                    whereClause = whereClause + " OR ";
                }
                whereClause = whereClause + " (" + serviceSql + " ) ";
            }

            return whereClause;
        }

        private static string GetLocationSql(ExplorerView view)
        {
            string whereClause = "";
            List<Parameter> parameters = new List<Parameter>();
            // ISNULL treats a NULL AnnonymousLogin as 0, so only rows explicitly set to 1 are
            // included, and the empty parameter list matches this query, which has no parameters.
            DataTable data = DataHelper.GetDataTable("SELECT LocationId FROM Location WHERE ISNULL(AnnonymousLogin, 0) = 1", parameters);
            if (data.Rows.Count > 0)
            {

                // The Asset view filters on AssetLocationId, and every other view filters on
                // LocationId.
                if (view == ExplorerView.Asset)
                {
                    whereClause = whereClause + " AssetLocationId IN (";
                }
                else
                {
                    whereClause = whereClause + " LocationId IN (";
                }
            }
            foreach (DataRow row in data.Rows)
            {
                // Each id is quoted with embedded single quotes doubled and is followed by a
                // comma, so ids X and Y build 'X','Y',.
                whereClause = whereClause + "'" + row[0].ToString().Replace("'", "''") + "',";
            }
            if (data.Rows.Count > 0)
            {
                // TrimEnd removes the trailing comma before the list is closed, so 'X','Y',
                // becomes 'X','Y'); the checks before and after the loop stop an empty table from
                // producing a stray bracket.
                whereClause = whereClause.TrimEnd(',');
                whereClause = whereClause + ")";
            }
            return whereClause;
        }

        private static string GetSiteSql(ExplorerView view)
        {
            string whereClause = "";
            List<Parameter> parameters = new List<Parameter>();
            // Follows the same pattern as GetLocationSql over [Site] rows, where the brackets
            // quote the table name, producing SiteId or, for the Asset view, AssetSiteId.
            DataTable data = DataHelper.GetDataTable("SELECT SiteId FROM [Site] WHERE ISNULL(AnnonymousLogin, 0) = 1", parameters);
            if (data.Rows.Count > 0)
            {

                if (view == ExplorerView.Asset)
                {
                    whereClause = whereClause + " AssetSiteId IN (";
                }
                else
                {
                    whereClause = whereClause + " SiteId IN (";
                }
            }
            foreach (DataRow row in data.Rows)
            {
                whereClause = whereClause + "'" + row[0].ToString().Replace("'", "''") + "',";
            }
            if (data.Rows.Count > 0)
            {
                whereClause = whereClause.TrimEnd(',');
                whereClause = whereClause + ")";
            }
            return whereClause;
        }

        private static string GetServiceSql(ExplorerView view)
        {
            string whereClause = "";
            List<Parameter> parameters = new List<Parameter>();
            // Follows the same pattern over Branch rows, producing BranchId or, for the Asset
            // view, AssetBranchId.
            DataTable data = DataHelper.GetDataTable("SELECT BranchId FROM Branch WHERE  ISNULL(AnnonymousLogin, 0) = 1", parameters);
            if (data.Rows.Count > 0)
            {

                if (view == ExplorerView.Asset)
                {
                    whereClause = whereClause + " AssetBranchId IN (";
                }
                else
                {
                    whereClause = whereClause + " BranchId IN (";
                }
            }
            foreach (DataRow row in data.Rows)
            {
                whereClause = whereClause + "'" + row[0].ToString().Replace("'", "''") + "',";
            }
            if (data.Rows.Count > 0)
            {
                whereClause = whereClause.TrimEnd(',');
                whereClause = whereClause + ")";
            }
            return whereClause;
        }

        #endregion
    }
}
