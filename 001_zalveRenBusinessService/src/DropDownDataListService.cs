/*
 * Builds drop-down and lookup data from the database. Static lists come from one stored procedure
 * keyed by a static-data type. Lookups go through GetLookupData, which calls another procedure
 * with a user, a lookup id, search text, a footprint flag, an output message and ten name/value
 * restriction pairs. The three list wrappers turn its rows into DropDownDataList items by picking
 * columns by position. A last method reads id/name pairs straight from a named table through
 * Entity Framework. Every method is static and keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using zalveRen.Core.Common;
using zalveRen.Core.Data;
using zalveRen.Core.Ixveren;
using zalveRen.Data;

namespace zalveRen.Business.Service
{
    public class DropDownDataListService
    {
        public static List<DropDownDataList> GetStaticDataList(string userId, 
            IP2StaticData staticDataEntityType, string orderBy, bool inactive)
        {

            // Only the procedure name is passed as the command, and the values travel as named
            // SqlParameters. GetLookupData, by contrast, writes out the whole call.
            string sql = "dbo.qStaticDataBrowseList";

            List<SqlParameter> param = new List<SqlParameter>();

            // User - If this is not specified, the cross-user switch is disabled
            SqlParameter spUserId = new SqlParameter("@UserId", userId);
            // A SqlParameter whose Value is null is not sent as SQL NULL, so a missing user is set
            // to DBNull.Value explicitly. The nullable arguments below follow the same pattern.
            if (userId == null)
            {
                spUserId.Value = DBNull.Value;
            }
            param.Add(spUserId);

            // Static Id
            SqlParameter spStaticDataEntityType = new SqlParameter("@StaticDataEntityType", (int)staticDataEntityType);
            param.Add(spStaticDataEntityType);

            SqlParameter spOrderBy = new SqlParameter("@OrderBy", orderBy);
            if (orderBy == null)
            {
                spOrderBy.Value = DBNull.Value;
            }
            param.Add(spOrderBy);

            // Sorting by EquipmentLibraryStatusShortName forces inactive to true, whatever the
            // caller passed. A null orderBy is not in the set, so the caller's flag stands.
            HashSet<string> orderColumns = new HashSet<string>() { "EquipmentLibraryStatusShortName"};
            if (orderColumns.Contains(orderBy)) 
            {
                 inactive = true; 
            }

            SqlParameter spInactive = new SqlParameter("@Inactive", inactive);
            param.Add(spInactive);

            // Process
            // Add to Drop-down list
            DataTable dt = DataHelper.ExecuteDataTable(sql, param);

            List<DropDownDataList> dataList = new List<DropDownDataList>();

            // A null table gives an empty list rather than null.
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Column positions matter here. Index 0 becomes the id and index 2 the text,
                    // so the procedure's result column order must stay fixed.
                    dataList.Add(new DropDownDataList(dr[0].ToString(), dr[2].ToString()));
                }
            }

            return dataList;
        }

        /// <summary>
        /// Runs the lookup procedure and returns its raw result table. Restriction pairs default to
        /// null and are sent as DBNull, so callers pass only the pairs they need. searchText
        /// defaults to an empty string, which is sent as a value.
        /// </summary>
        public static DataTable GetLookupData(string userId, ExplorerLookup lookup, string searchText = "",
           string restrictionName1 = null, string restrictionValue1 = null,
           string restrictionName2 = null, string restrictionValue2 = null,
           string restrictionName3 = null, string restrictionValue3 = null,
           string restrictionName4 = null, string restrictionValue4 = null,
           string restrictionName5 = null, string restrictionValue5 = null,
           string restrictionName6 = null, string restrictionValue6 = null,
           string restrictionName7 = null, string restrictionValue7 = null,
           string restrictionName8 = null, string restrictionValue8 = null,
           string restrictionName9 = null, string restrictionValue9 = null,
           string restrictionName10 = null, string restrictionValue10 = null)
        {

            // commandText builds a positional call, so the order in which names are appended
            // decides which procedure argument each value fills. The finished text begins
            // dbo.qLookup @UserId, @LookupId, @SearchText, @IgnoreFootprint,  @msg output,
            // @RestrictionName1 and ends with @RestrictionValue10.
            string sql = "dbo.qLookup ";

            List<SqlParameter> param = new List<SqlParameter>();


            // User - If this is not specified, the cross-user switch is disabled
            SqlParameter spUserId = new SqlParameter("@UserId", userId);

            string commandText = sql + "@UserId, ";
            if (userId == null)
            {
                spUserId.Value = DBNull.Value;
            }
            param.Add(spUserId);

            SqlParameter spLookupId = new SqlParameter("@LookupId", (int)lookup);
            commandText += "@LookupId, ";
            param.Add(spLookupId);

            SqlParameter spSearchText = new SqlParameter("@SearchText", searchText);

            commandText += "@SearchText, ";

            param.Add(spSearchText);

            // IgnoreFootprint is fixed to false, and no caller can change it.
            SqlParameter spFootprint = new SqlParameter("@IgnoreFootprint", false);
            commandText += "@IgnoreFootprint, ";

            param.Add(spFootprint);
            
            // The message parameter is an output, so it needs an explicit type and size. The call
            // text must also mark it with the output keyword for SQL Server to write back to it.
            SqlParameter spMsg = new SqlParameter("@msg", SqlDbType.VarChar, 1000);
            spMsg.Direction = ParameterDirection.Output;
            commandText += " @msg output, ";

            param.Add(spMsg);


            // Restrictions

            SqlParameter restrictionParameter1 = new SqlParameter("@RestrictionName1", restrictionName1);
            // Each restriction pair follows the same steps: build the name and value parameters,
            // swap null for DBNull.Value, append both names to the call text and add both
            // parameters to the list. When editing one pair, keep the text and the list in step
            // with the other nine.
            if (restrictionName1 == null)
            {
                restrictionParameter1.Value = DBNull.Value;
            }
            commandText += "@RestrictionName1, ";

            param.Add(restrictionParameter1);

            SqlParameter restrictionValueParameter1 = new SqlParameter("@RestrictionValue1", restrictionValue1);

            if (restrictionValue1 == null)
            {
                restrictionValueParameter1.Value = DBNull.Value;
            }

            commandText += "@RestrictionValue1, ";

            param.Add(restrictionValueParameter1);


            SqlParameter restrictionParameter2 = new SqlParameter("@RestrictionName2", restrictionName2);

            if (restrictionName2 == null)
            {
                restrictionParameter2.Value = DBNull.Value;
            }
            commandText += "@RestrictionName2, ";

            param.Add(restrictionParameter2);

            SqlParameter restrictionValueParameter2 = new SqlParameter("@RestrictionValue2", restrictionValue2);
            if (restrictionValue2 == null)
            {
                restrictionValueParameter2.Value = DBNull.Value;
            }

            commandText += "@RestrictionValue2, ";


            param.Add(restrictionValueParameter2);


            SqlParameter restrictionParameter3 = new SqlParameter("@RestrictionName3", restrictionName3);
            if (restrictionName3 == null)
            {
                restrictionParameter3.Value = DBNull.Value;
            }
            commandText += "@RestrictionName3, ";

            param.Add(restrictionParameter3);

            SqlParameter restrictionValueParameter3 = new SqlParameter("@RestrictionValue3", restrictionValue3);
            if (restrictionValue3 == null)
            {
                restrictionValueParameter3.Value = DBNull.Value;
            }
            commandText += "@RestrictionValue3, ";


            param.Add(restrictionValueParameter3);



            SqlParameter restrictionParameter4 = new SqlParameter("@RestrictionName4", restrictionName4);
            if (restrictionName4 == null)
            {
                restrictionParameter4.Value = DBNull.Value;
            }
            commandText += "@RestrictionName4, ";

            param.Add(restrictionParameter4);

            SqlParameter restrictionValueParameter4 = new SqlParameter("@RestrictionValue4", restrictionValue4);
            if (restrictionValue4 == null)
            {
                restrictionValueParameter4.Value = DBNull.Value;
            }
            commandText += "@RestrictionValue4, ";

            param.Add(restrictionValueParameter4);


            SqlParameter restrictionParameter5 = new SqlParameter("@RestrictionName5", restrictionName5);
            if (restrictionName5 == null)
            {
                restrictionParameter5.Value = DBNull.Value;
            }
            commandText += "@RestrictionName5, ";

            param.Add(restrictionParameter5);

            SqlParameter restrictionValueParameter5 = new SqlParameter("@RestrictionValue5", restrictionValue5);
            if (restrictionValue5 == null)
            {
                restrictionValueParameter5.Value = DBNull.Value;
            }
            commandText += "@RestrictionValue5, ";

            param.Add(restrictionValueParameter5);


            SqlParameter restrictionParameter6 = new SqlParameter("@RestrictionName6", restrictionName6);
            if (restrictionName6 == null)
            {
                restrictionParameter6.Value = DBNull.Value;
            }
            commandText += "@RestrictionName6, ";

            param.Add(restrictionParameter6);

            SqlParameter restrictionValueParameter6 = new SqlParameter("@RestrictionValue6", restrictionValue6);
            if (restrictionValue6 == null)
            {
                restrictionValueParameter6.Value = DBNull.Value;
            }
            commandText += "@RestrictionValue6, ";


            param.Add(restrictionValueParameter6);



            SqlParameter restrictionParameter7 = new SqlParameter("@RestrictionName7", restrictionName7);
            if (restrictionName7 == null)
            {
                restrictionParameter7.Value = DBNull.Value;
            }
            commandText += "@RestrictionName7, ";

            param.Add(restrictionParameter7);

            SqlParameter restrictionValueParameter7 = new SqlParameter("@RestrictionValue7", restrictionValue7);
            if (restrictionValue7 == null)
            {
                restrictionValueParameter7.Value = DBNull.Value;
            }
            commandText += "@RestrictionValue7, ";

            param.Add(restrictionValueParameter7);


            SqlParameter restrictionParameter8 = new SqlParameter("@RestrictionName8", restrictionName8);
            if (restrictionName8 == null)
            {
                restrictionParameter8.Value = DBNull.Value;
            }
            commandText += "@RestrictionName8, ";

            param.Add(restrictionParameter8);

            SqlParameter restrictionValueParameter8 = new SqlParameter("@RestrictionValue8", restrictionValue8);
            if (restrictionValue8 == null)
            {
                restrictionValueParameter8.Value = DBNull.Value;
            }
            commandText += "@RestrictionValue8, ";


            param.Add(restrictionValueParameter8);


            SqlParameter restrictionParameter9 = new SqlParameter("@RestrictionName9", restrictionName9);
            if (restrictionName9 == null)
            {
                restrictionParameter9.Value = DBNull.Value;
            }
            commandText += "@RestrictionName9, ";

            param.Add(restrictionParameter9);

            SqlParameter restrictionValueParameter9 = new SqlParameter("@RestrictionValue9", restrictionValue9);
            if (restrictionValue9 == null)
            {
                restrictionValueParameter9.Value = DBNull.Value;
            }
            commandText += "@RestrictionValue9, ";

            param.Add(restrictionValueParameter9);


            SqlParameter restrictionParameter10 = new SqlParameter("@RestrictionName10", restrictionName10);
            if (restrictionName10 == null)
            {
                restrictionParameter10.Value = DBNull.Value;
            }
            commandText += "@RestrictionName10, ";

            param.Add(restrictionParameter10);

            SqlParameter restrictionValueParameter10 = new SqlParameter("@RestrictionValue10", restrictionValue10);
            if (restrictionValue10 == null)
            {
                restrictionValueParameter10.Value = DBNull.Value;
            }
            // The last name has no trailing comma, so the call text ends with a complete argument
            // list.
            commandText += "@RestrictionValue10 ";

            param.Add(restrictionValueParameter10);

            // Every name written into commandText has a matching SqlParameter in param, and both
            // go to the helper together.
            return DataHelper.GetDataTable(commandText, param);

        }


        /// <summary>
        /// Wraps GetLookupData and maps each row to an item with column 0 as the id and column 1 as
        /// the text. Unlike GetLookupData, searchText has no default here.
        /// </summary>
        public static List<DropDownDataList> GetLookupDataList(string userId, ExplorerLookup lookup, string searchText,
            string restrictionName1 = null, string restrictionValue1 = null,
            string restrictionName2 = null, string restrictionValue2 = null,
            string restrictionName3 = null, string restrictionValue3 = null,
            string restrictionName4 = null, string restrictionValue4 = null,
            string restrictionName5 = null, string restrictionValue5 = null,
            string restrictionName6 = null, string restrictionValue6 = null,
            string restrictionName7 = null, string restrictionValue7 = null,
            string restrictionName8 = null, string restrictionValue8 = null,
            string restrictionName9 = null, string restrictionValue9 = null,
            string restrictionName10 = null, string restrictionValue10 = null)
        {
            List<DropDownDataList> dataList = new List<DropDownDataList>();

            DataTable dt = GetLookupData(userId, lookup, searchText,
           restrictionName1 , restrictionValue1,
           restrictionName2 , restrictionValue2,
           restrictionName3 , restrictionValue3,
           restrictionName4 , restrictionValue4,
           restrictionName5 , restrictionValue5,
           restrictionName6 , restrictionValue6,
           restrictionName7 , restrictionValue7,
           restrictionName8 , restrictionValue8,
           restrictionName9 , restrictionValue9,
           restrictionName10 , restrictionValue10);


            // A null table gives an empty list rather than null.
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    dataList.Add(new DropDownDataList(dr[0].ToString(), dr[1].ToString()));
                }
            }

            return dataList;
        }


        /// <summary>
        /// Works like GetLookupDataList without search text, and displayType chooses which result
        /// column supplies the text.
        /// </summary>
        public static List<DropDownDataList> GetSparePartLookupDataList(string displayType, string userId, ExplorerLookup lookup,
            string restrictionName1 = null, string restrictionValue1 = null,
            string restrictionName2 = null, string restrictionValue2 = null,
            string restrictionName3 = null, string restrictionValue3 = null,
            string restrictionName4 = null, string restrictionValue4 = null,
            string restrictionName5 = null, string restrictionValue5 = null,
            string restrictionName6 = null, string restrictionValue6 = null,
            string restrictionName7 = null, string restrictionValue7 = null,
            string restrictionName8 = null, string restrictionValue8 = null,
            string restrictionName9 = null, string restrictionValue9 = null,
            string restrictionName10 = null, string restrictionValue10 = null)
        {
            List<DropDownDataList> dataList = new List<DropDownDataList>();

            // An empty search string is always sent, so only the restrictions narrow spare-part
            // results.
            DataTable dt = GetLookupData(userId, lookup, "",
           restrictionName1, restrictionValue1,
           restrictionName2, restrictionValue2,
           restrictionName3, restrictionValue3,
           restrictionName4, restrictionValue4,
           restrictionName5, restrictionValue5,
           restrictionName6, restrictionValue6,
           restrictionName7, restrictionValue7,
           restrictionName8, restrictionValue8,
           restrictionName9, restrictionValue9,
           restrictionName10, restrictionValue10);

            // HTML codes are passed in the Id and the Text so that the result is a drop-down list instead of a text box. 
            // Format: ItemId|DisplayText
            // PartCode dropdown: 1|12345
            // PartNo dropdown : 2| 7654321
            // Bin:  : 2| 984 : Bin 
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // displayType is compared case-insensitively through ToLower and must not be
                    // null. Any value other than partcode, partno or bin adds no items, so the
                    // list stays empty.
                    if (displayType.ToLower() == "partcode")
                    {
                        // Rows whose display column is empty or whitespace are dropped, and kept
                        // text is trimmed. DBNull turns into an empty string through ToString, so
                        // null cells are dropped too.
                        if (!string.IsNullOrWhiteSpace(dr[1].ToString()))
                        {
                            dataList.Add(new DropDownDataList(dr[0].ToString(), dr[1].ToString().Trim()));
                        }
                    }
                    else if (displayType.ToLower() == "partno")
                    {
                        // Part numbers come from column 3, while the id stays column 0.
                        if (!string.IsNullOrWhiteSpace(dr[3].ToString()))
                        {
                            dataList.Add(new DropDownDataList(dr[0].ToString(), dr[3].ToString().Trim()));
                        }

                    }

                    else if (displayType.ToLower() == "bin")
                    {
                        // Only column 1 is checked; column 5 is appended after " : " even when
                        // blank. A row with " 984 " and "Bin" gives "984 : Bin", while "984" with
                        // an empty column 5 gives "984 : ".
                        if (!string.IsNullOrWhiteSpace(dr[1].ToString()))
                        {
                            dataList.Add(new DropDownDataList(dr[0].ToString(),
                                dr[1].ToString().Trim() + " : " + dr[5].ToString().Trim()));
                        }
                    }

                }
            }

            return dataList;
        }



        /// <summary>
        /// Has the same shape as GetSparePartLookupDataList but passes searchText through.
        /// equipmentno and equipmentcode both read column 1, serialno reads column 2, and any other
        /// displayType yields an empty list.
        /// </summary>
        public static List<DropDownDataList> GetJobLookupDataList(string displayType, string userId, ExplorerLookup lookup, string searchText = "",
                   string restrictionName1 = null, string restrictionValue1 = null,
                   string restrictionName2 = null, string restrictionValue2 = null,
                   string restrictionName3 = null, string restrictionValue3 = null,
                   string restrictionName4 = null, string restrictionValue4 = null,
                   string restrictionName5 = null, string restrictionValue5 = null,
                   string restrictionName6 = null, string restrictionValue6 = null,
                   string restrictionName7 = null, string restrictionValue7 = null,
                   string restrictionName8 = null, string restrictionValue8 = null,
                   string restrictionName9 = null, string restrictionValue9 = null,
                   string restrictionName10 = null, string restrictionValue10 = null)
        {
            List<DropDownDataList> dataList = new List<DropDownDataList>();

            DataTable dt = GetLookupData(userId, lookup, searchText,
                   restrictionName1, restrictionValue1,
                   restrictionName2, restrictionValue2,
                   restrictionName3, restrictionValue3,
                   restrictionName4, restrictionValue4,
                   restrictionName5, restrictionValue5,
                   restrictionName6, restrictionValue6,
                   restrictionName7, restrictionValue7,
                   restrictionName8, restrictionValue8,
                   restrictionName9, restrictionValue9,
                   restrictionName10, restrictionValue10);

            // HTML codes are passed in the Id and the Text so that the result is a drop-down list instead of a text box. 
            // Format: ItemId|DisplayText
            // EquipmentNo dropdown: 1|12345
            // SerialNo dropdown : 2| 7654321


            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (displayType.ToLower() == "equipmentno" || displayType.ToLower() == "equipmentcode")
                    {
                        if (!string.IsNullOrWhiteSpace(dr[1].ToString()))
                        {
                            dataList.Add(new DropDownDataList(dr[0].ToString(), dr[1].ToString().Trim()));
                        }
                    }
                    else if (displayType.ToLower() == "serialno")
                    {
                        if (!string.IsNullOrWhiteSpace(dr[2].ToString()))
                        {
                            dataList.Add(new DropDownDataList(dr[0].ToString(), dr[2].ToString().Trim()));
                        }
                    }

                }
            }

            return dataList;
        }


        /// <summary>
        /// Reads id/display pairs directly from a named table or view, sorted by the display
        /// column. Rows where either column is null are skipped, and so are rows flagged Inactive,
        /// except for three named tables.
        /// </summary>
        public static List<DropDownDataList> GetActiveCustomControlDataList(string dataTable, string pk, string displayName)
        {
            bool includeInactive = false;
            // Membership is an exact, case-sensitive match on dataTable, so "hazard" in lower case
            // still gets the Inactive filter.
            HashSet<string> includeStaticInactive = new HashSet<string> { "Hazard", "Dispatch", "vbJobTask" };
            if (includeStaticInactive.Contains(dataTable)) { includeInactive = true; }
            string sql = "";

            // With dataTable Site, pk SiteId and displayName Name, the text becomes SELECT SiteId
            // AS Id, Name AS DisplayName FROM Site WHERE ISNULL(Inactive, 0) != 1 AND SiteId IS
            // NOT NULL AND Name IS NOT NULL ORDER BY Name. The Id and DisplayName aliases fix the
            // column names that SqlQuery matches to DropDownDataList by name.
            sql += " SELECT " + pk + " AS Id, " + displayName + " AS DisplayName FROM " + dataTable + "  WHERE ";
            // For special tables, do not set Inactive
            if (!includeInactive)
            {
                // ISNULL treats a null Inactive as active. Tables outside the exempt set must have
                // an Inactive column.
                sql += " ISNULL(Inactive, 0) != 1 AND ";
            }
             sql += pk + " IS NOT NULL AND " + displayName + " IS NOT NULL ";
           
            sql += " ORDER BY " + displayName;

            // ToList runs the query and fills the list before the using block disposes the
            // context. A query left unevaluated could not run after disposal.
            using (var context = new EquipContext())
            {
                return context.Database.SqlQuery<DropDownDataList>(sql).ToList();
            }
        }


    }
}
