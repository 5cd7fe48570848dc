/*
 * Fetches child rows for a grid sublist: rows of a given table or view whose foreign-key column
 * equals a value, limited to the grid's field list. BaseFilter and SortExpression are set
 * beforehand and are optional.
 */
using System.Collections.Generic;
using System.Data;
using zalveRen.Core.Data;
using zalveRen.Core.Grid;
using zalveRen.Data;

namespace zalveRen.Business.Service
{
    public class SublistDataService
    {
        private ExplorerGrid ExplorerGrid { get; set; }

        

        public string SortExpression
        {
            get;
            set;
        }

        public string BaseFilter
        {
            get;
            set;
        }

        public SublistDataService(ExplorerGrid explorerGrid)
        {
           
            ExplorerGrid = explorerGrid;

        }

        
        public DataTable GetSublistData(string dbObject, string fk, string fkValue)
        {
              
            
            string sql = "SELECT " + ExplorerGrid.FieldNameList + " FROM " + dbObject +
               " WHERE " + fk + " = @objectId ";

                // BaseFilter is wrapped in parentheses so an OR inside it cannot bypass the
                // foreign-key condition.
                if (!string.IsNullOrEmpty(BaseFilter))
                {
                    sql += " AND  ( " + BaseFilter + " ) ";
                }
                
            // SortExpression goes verbatim after ORDER BY; when it is empty, the row order is
            // unspecified.
            if (!string.IsNullOrEmpty(SortExpression))
            {
                sql += " ORDER BY " + SortExpression;
            }


            // Parameters
            List<Parameter> param = new List<Parameter>();
            param.Add(new Parameter("@objectId", fkValue));


            // Get data row
           return DataHelper.GetDataTable(sql, param);
        
        }

        
    }
}
