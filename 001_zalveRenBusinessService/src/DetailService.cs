/*
 * Reads one record from the table or view given at construction, matched on a caller-named key
 * column, and turns it into label/value pairs for a detail page. One overload selects only the
 * grid's fields and labels values with header text; the other selects every column and labels
 * values with column names.
 */
using System.Collections.Generic;
using zalveRen.Data;
using zalveRen.Core.Data;
using zalveRen.Core.Common;
using zalveRen.Core.Grid;

namespace zalveRen.Business.Service
{
    public class DetailService
    {
        private string dbObject = string.Empty;

        public DetailService(string dbObject)
        {
            this.dbObject = dbObject;
        }
 

        /// <summary>
        /// The key value travels as a parameter, while the key column and any non-empty baseFilter
        /// are joined into the SQL text, the filter after AND.
        /// </summary>
        public dsEquip.DetailViewDataTable GetDetailView(string objectId, string objectPk, 
            ExplorerGrid explorerGrid, string baseFilter)
        {

            string sql = "SELECT " + explorerGrid.FieldNameList + " FROM " + dbObject +
               " WHERE " + objectPk + " = @objectId";

            if (!string.IsNullOrEmpty(baseFilter))
            {
                sql += " AND " + baseFilter;
            }

            // Parameters
            List<Parameter> param = new List<Parameter>();
            param.Add(new Parameter("@objectId", objectId));

            // Get data row
            System.Data.DataTable dt = DataHelper.GetDataTable(sql, param);

            // No match returns null rather than an empty table, so callers must check for null.
            if (dt.Rows.Count == 0)
            {
                return null;   // No detail page
            }

            dsEquip.DetailViewDataTable dtDetailView = new dsEquip.DetailViewDataTable();
            foreach (GridColumn gridColumn in explorerGrid.GridColumns)
            {
                string headerText = gridColumn.HeaderText;

                // Only the first row is read. Each grid column's FieldName must be among the
                // selected fields, or the DataRow indexer throws.
                string cellText = dt.Rows[0][gridColumn.FieldName].ToString();
                dtDetailView.AddDetailViewRow(headerText, cellText);
            }

            return dtDetailView;
        }


        public List<DetailPageDataItem> GetDetailView(string objectId, string objectPk)
        {
            string sql = "SELECT * FROM " + dbObject +
               " WHERE " + objectPk + " = @objectId";

           

            // Parameters
            List<Parameter> param = new List<Parameter>();
            param.Add(new Parameter("@objectId", objectId));

            // Get data row
            System.Data.DataTable dt = DataHelper.GetDataTable(sql, param);

            List<DetailPageDataItem> detailsListItems = new List<DetailPageDataItem>();
            // Zero or several matches both give an empty list, never null.
            if (dt.Rows.Count != 1)
            {
                return detailsListItems;   // No detail page
            }

            foreach (System.Data.DataColumn dc in dt.Columns)
            {
                detailsListItems.Add(new DetailPageDataItem(dc.ColumnName, dt.Rows[0][dc.ColumnName].ToString()));
                
            }
           
            return detailsListItems;
        }

    }
}
