using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using zalveRen.Core.Data;
using zalveRen.Core.Grid;
using zalveRen.Data;

namespace zalveRen.Business.Service
{
    /// <summary>
    /// Using a single database object (Table or View) this class will generically query for
    /// and return one or more DataTable's of data for the view. Views (Tables) may be restricted
    /// to a particular table (View) anywhere in the MVC application.
    /// </summary>

    public class SummaryService
    {
        /// <summary>
        /// Table or view name, inserted as the FROM target of every statement this class builds.
        /// </summary>
        private string dbObject;

        /// <summary>
        /// Shared by every query. ConstructFilter clears it, so values added through SetParameters
        /// or the public AddParameter survive only into queries that do not build a filter
        /// (GetAllSummaryData and GetAllSummaryDataExplicit).
        /// </summary>
        private List<Parameter> parameters;

        /// <summary>
        /// WHERE clause left by the most recent ConstructFilter call, reused by GetSummaryListCount
        /// so the count matches the last page or summary query.
        /// </summary>
        private string gridCountFilter;

        // SQL Query parameters

        public void SetParameters(List<Parameter> parameters)
        {
            // Keeps the caller's list itself, so later queries clear and extend that same list.
            this.parameters = parameters;
        }

        public ExplorerGrid ExplorerGrid { get; set; }

        public string SortExpression { get; set; }

        public string GridFilter { get; set; }

        public string BaseFilter { get; set; }

        public string LookInLookForFilter { get; set; }

        public string LookForLookInValue { get; set; }

        public List<Parameter> DateRangePatameters { get; set; }

        public string DateRangeFilter { get; set; }

        public string DefaultSort { get; set; }

        // Table/View name
        public SummaryService(string dbObject)
        {
            this.dbObject = dbObject;
            this.parameters = new List<Parameter>();
        }

        // Table/View name, Grid and sort parameters
        public SummaryService(string dbObject, ExplorerGrid explorerGrid, string sortExpression, string baseFilter, string gridFilter)
        {
            this.dbObject = dbObject;
            this.parameters = new List<Parameter>();
            this.GridFilter = gridFilter;
            this.BaseFilter = baseFilter;
            this.SortExpression = sortExpression;
            this.ExplorerGrid = explorerGrid;
        }

        /// <summary>
        /// Returns only the grid's FieldNameList columns. Parameters are rebuilt from the current
        /// filters.
        /// </summary>
        public DataTable GetSummaryData()
        {
            // Append FROM part to the selection criteria
            string sqlStatement = " SELECT " + ExplorerGrid.FieldNameList + " FROM " + dbObject + " AS LIST " + ConstructFilter();

            // Append sorting criteria to the query
            if (!string.IsNullOrEmpty(SortExpression))
            {
                sqlStatement += " ORDER BY " + SortExpression;
            }
           
            // Return a DataTable object for the explorer
            return DataHelper.GetDataTable(sqlStatement, parameters);
            
        }

        /// <summary>
        /// Same query as GetAllSummaryData but run through GetDataTableExplicitParam. Only
        /// BaseFilter applies, and the parameter list is used as it stands.
        /// </summary>
        public DataTable GetAllSummaryDataExplicit()
        {
            // Construct a select statement that retrieves all columns of the table
            string sqlStatement = " SELECT * FROM " + dbObject;

            // Construct a base filter to the query
            if (!string.IsNullOrEmpty(BaseFilter))
            {
                sqlStatement += " WHERE " + BaseFilter;
            }

            // Append sorting criteria to the query
            if (!string.IsNullOrEmpty(SortExpression))
            {
                sqlStatement += " ORDER BY " + SortExpression;
            }

            return DataHelper.GetDataTableExplicitParam(sqlStatement, parameters);
        }

        /// <summary>
        /// Only BaseFilter applies; grid, look-for and date filters are ignored. The parameter list
        /// is not rebuilt.
        /// </summary>
        public DataTable GetAllSummaryData()
        {
            // Construct a select statement that retrieves all columns of the table
            string sqlStatement = " SELECT * FROM " + dbObject;

            // Construct a base filter to the query
            if (!string.IsNullOrEmpty(BaseFilter))
            {
                sqlStatement += " WHERE " + BaseFilter;
            }

            // Append sorting criteria to the query
            if (!string.IsNullOrEmpty(SortExpression))
            {
                sqlStatement += " ORDER BY " + SortExpression;
            }

            return DataHelper.GetDataTable(sqlStatement, parameters);
        }


        /// <summary>
        /// Returns the distinct values of column id as one comma-separated string, for example rows
        /// 4, 7, 9 give "4,7,9". No rows give "".
        /// </summary>
        public string GetID(string id)
        {
            string sqlStatement = " SELECT DISTINCT " + id + " FROM " + dbObject + " AS LIST " + ConstructFilter();

            // Append sorting criteria to the query
            if (!string.IsNullOrEmpty(SortExpression))
            {
                sqlStatement += " ORDER BY " + SortExpression;
            }
            string assetIds = "";

            DataTable dataTable = DataHelper.GetDataTable(sqlStatement, parameters);
            foreach (DataRow row in dataTable.Rows)
            {
                assetIds = assetIds + row[0].ToString() + ",";
            }
            // Drops the separator added after the last value.
            assetIds = assetIds.TrimEnd(',');
            return assetIds;
        }

        // Method for retrieving a page of grid data - uses paging for retireving
        // one page of data
        public DataTable GetPagedSummaryList(int pageNumber, int pageCount)
        {
            // Get the first and last row numbers for the page
            int startRow = (pageNumber * pageCount) + 1;
            // pageNumber is zero-based and both bounds are inclusive. Page 2 with 25 rows gives
            // startRow 51 and lastRow 75.
            int lastRow = (startRow - 1) + pageCount;

            string orderByExpression = this.SortExpression;

            // Ordering by a column in a SQL 2008 query uses the OrderByExpression variable
            // in the OVER clause of the ROWNUMBER function, if sorting is used.
            if (string.IsNullOrEmpty(this.SortExpression))
            {
                // ROW_NUMBER requires an ORDER BY inside OVER; ordering by a constant satisfies it
                // without imposing a row order.
                orderByExpression = " (SELECT NULL)"; // Must have a sort expression for paging to work
            }
            // Needed for sorting data that is NVARCHAR(MAX) in the front end (a date column in SQL without minimumDateValue in NodeFactory), 
            // if sorting is not cast to NVARCHAR(MAX), it generates Exception on NVARCHAR(MAX) comparison
            // The column MUST have a FormatString to specify the output format as a string, this is only possible from the add a view form
            else
            {
                // Strips brackets, "DESC" and spaces to find the grid column, so "[Name] DESC"
                // matches field Name. A sort over several columns finds no match and is used
                // unchanged.
                GridColumn gridColumn = ExplorerGrid.GridColumns.FirstOrDefault(g => g.FieldName == this.SortExpression.Replace("[", "").Replace("]", "").Replace("DESC", "").Replace(" ",""));
                if (gridColumn != null
                    && gridColumn.ColumnDataType == ColumnDataType.@string)
                {
                    if (this.SortExpression.Contains("DESC"))
                    {
                        // DESC is taken out before the cast and put back after it, since it cannot
                        // sit inside CAST.
                        orderByExpression = " CAST(" + this.SortExpression.Replace("DESC", "") + " AS NVARCHAR(MAX)) DESC ";
                    }
                    else
                    {
                        orderByExpression = " CAST(" + this.SortExpression + " AS NVARCHAR(MAX)) ";
                    }
                }
            }
            

            // The inner query numbers the filtered rows. The outer query keeps the grid columns of
            // the rows inside the page window.
            string sqlStatement = " SELECT "
                + ExplorerGrid.FieldNameList
                + " FROM (SELECT ROW_NUMBER() OVER(ORDER BY "
                + orderByExpression
                + " ) AS "
                + " rownum, *  FROM "
                + dbObject;

            // ConstructFilter clears the parameter list, so it must run before the paging
            // parameters are added below.
            gridCountFilter = ConstructFilter();

            // Append filter and paging stuff
            sqlStatement += gridCountFilter
                + " ) AS List "
                + " WHERE rownum >= @FirstRow AND rownum <= @LastRow ";

            parameters.Add(new Parameter("@FirstRow", startRow));
            parameters.Add(new Parameter("@LastRow", lastRow));
          
            // Return a DataTable object for the explorer
            return DataHelper.GetDataTable(sqlStatement, parameters);
        }

        //Method for Getting the number of records in the grid filter applied to the underlying view or table.
        public int GetSummaryListCount()
        {
            // Uses the filter and parameters from the last filtered query. Before any such call
            // the filter is null, which concatenates as empty and counts every row.
            string sqlStatement = " SELECT COUNT(*) FROM " + dbObject + this.gridCountFilter;

            //return the row count 
            return DataHelper.GetListCount(sqlStatement, parameters);
        }

        /// <summary>
        /// Joins BaseFilter, GridFilter, LookInLookForFilter and DateRangeFilter with AND and
        /// rebuilds the parameter list to match. Returns "" when all are empty, otherwise a clause
        /// starting with " WHERE ".
        /// </summary>
        private string ConstructFilter()
        {
            string filterString = "";

            parameters.Clear();

            if (!string.IsNullOrEmpty(BaseFilter))
            {
                filterString = " ( " + BaseFilter + " ) ";
            }

            if (!string.IsNullOrEmpty(filterString) && !string.IsNullOrEmpty(GridFilter))
            {
                filterString += " AND ";
            }

            if (!string.IsNullOrEmpty(GridFilter))
            {
                filterString += " ( " + ParameteriseFilter(GridFilter, ExplorerGrid) + " ) ";
            }
            
            if (!string.IsNullOrEmpty(filterString) && !string.IsNullOrEmpty(LookInLookForFilter))
            {
                filterString += " AND ";
            }
            
            if (!string.IsNullOrEmpty(LookInLookForFilter))
            {
                filterString += LookInLookForFilter;

                // LookInLookForFilter is expected to refer to @LookForLookIn.
                parameters.Add(new Parameter("@LookForLookIn", LookForLookInValue));
            }
         
            // The date range applies only when both the clause and its parameter list are set.
            if (!string.IsNullOrEmpty(DateRangeFilter) && DateRangePatameters != null)
            {
                if (!string.IsNullOrEmpty(filterString) && !string.IsNullOrEmpty(DateRangeFilter))
                {
                    filterString += " AND ";
                }

                filterString += DateRangeFilter;

                foreach (Parameter df in DateRangePatameters)
                {
                    parameters.Add(df);
                }
            }
            if (!string.IsNullOrEmpty(filterString))
            {
                filterString = " WHERE " + filterString;
            }

            gridCountFilter = filterString;
            return filterString;
        }

        private string ParameteriseFilter(string filterExpression, ExplorerGrid explorerGrid)
        {
            string parameterisedFilterExpression = "";

            string[] filterWords = filterExpression.Split('[');

            // Find a String
            int parameterCounter = 0;
            foreach (string filterWord in filterWords)
            {
                if (!string.IsNullOrEmpty(filterWord))
                {
                    string whereClause = "";

                    // Determine if the word is a string
                    if (filterWord.Contains("'"))
                    {
                        // get string between single quotes
                        string columnFilter = filterWord.Substring(filterWord.IndexOf("'") + 1, filterWord.LastIndexOf("'") - (filterWord.IndexOf("'") + 1));

                        // get column name by removing everything at and after ']'
                        string columnName = filterWord.Substring(0, filterWord.IndexOf(']'));

                        // A quoted piece whose column is not in the grid throws here.
                        ColumnDataType columnDataType = explorerGrid.GridColumns.Find(g => g.FieldName == columnName).ColumnDataType;

                        // remove the ']'
                        whereClause = filterWord.Remove(filterWord.IndexOf(']'), 1);

                        // build the parameter name
                        string parameterName = "@" + parameterCounter.ToString();

                        // replace the matching string as parameter
                        whereClause = whereClause.Replace(
                            filterWord.Substring(filterWord.IndexOf("'"), filterWord.LastIndexOf("'") - filterWord.IndexOf("'") + 1), parameterName);

                        AddParameter(parameterName, columnFilter, (columnDataType == ColumnDataType.datetime));
                    }
                    else
                    {
                        // remove the ']'
                        whereClause = filterWord.Remove(filterWord.IndexOf(']'), 1);
                    }

                    parameterisedFilterExpression += " " + whereClause;
                    // Counts every non-empty piece, quoted or not, so parameter numbers can skip.
                    parameterCounter += 1;
                }
            }

            return parameterisedFilterExpression;
        }

        /// <summary>
        /// Infers the parameter type. A datetime column takes a DateTime, or the raw text if it
        /// does not parse. Other values try int, then double, then fall back to string. "007"
        /// becomes 7 and "4.5" becomes 4.5.
        /// </summary>
        private void AddParameter(string parameterName, string value, bool isDate)
        {
            double numericDouble;
            Int32 numericInt;
            DateTime date;

            // Determine the datatype of the valie an give it the correct sql statement type
            if (isDate)
            {
                if (DateTime.TryParse(value, out date))
                    parameters.Add(new Parameter(parameterName, date));
                else
                    parameters.Add(new Parameter(parameterName, value));
                return;
            }

            // Determine the datatype of the valie an give it the correct sql statement type
            if (int.TryParse(value, out numericInt))
            {
                parameters.Add(new Parameter(parameterName, numericInt));
                return;
            }

            if (double.TryParse(value, out numericDouble))
            {
                parameters.Add(new Parameter(parameterName, numericDouble));
                return;
            }

            parameters.Add(new Parameter(parameterName, value));
        }

        /// <summary>
        /// use this to override the implicit datetypes when adding filter parameters... 
        /// which fails for date types on sql server, parameters are now explicitly defined
        /// </summary>
        public void AddParameter(string parameterName, string value, System.Data.SqlDbType sqlDbType)
        {
            // Converts only when the value parses as the requested type; otherwise the raw string
            // is passed with that type. Values added here are cleared by any query that calls
            // ConstructFilter.
            double numericDouble;
            Int32 numericInt;
            DateTime date;

            //date types first
            if ((sqlDbType == System.Data.SqlDbType.DateTime)
                && DateTime.TryParse(value, out date))
            {
                parameters.Add(new Parameter(parameterName, date, System.Data.SqlDbType.DateTime));
                return;
            }

            // then ints
            if ((sqlDbType == System.Data.SqlDbType.Int)
                && int.TryParse(value, out numericInt))
            {
                parameters.Add(new Parameter(parameterName, numericInt, System.Data.SqlDbType.Int));
                return;
            }

            //then decimals
            if ((sqlDbType == System.Data.SqlDbType.Float)
                && double.TryParse(value, out numericDouble))
            {
                parameters.Add(new Parameter(parameterName, numericDouble, System.Data.SqlDbType.Float));
                return;
            }

            //and just pass it through as a string or other types
            parameters.Add(new Parameter(parameterName, value, sqlDbType));
        }
    }
}
