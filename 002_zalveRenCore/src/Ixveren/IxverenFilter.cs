/*
 * Splits a filter string at each ']' into FilterItem pieces and joins them back into one SQL
 * condition. The filter class can be changed, according to the brackets present, before any piece
 * is made, and each piece reads it back when its properties run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace zalveRen.Core.Ixveren
{
    public class IxverenFilter
    {
        #region Properties

        public DBXEntityType FilterEntityType { get; private set; }

        public FilterClass FilterClass { get; private set; }

        public List<FilterItem> FilterItems { get; set; }

        #endregion

        #region Constructors

        public IxverenFilter(string filterString, DBXEntityType filterEntityType, FilterClass filterClass)
        {
            this.FilterEntityType = filterEntityType;
            this.FilterClass = filterClass;

            // Some rare special cases
            if (this.FilterClass == FilterClass.SQL && ((filterString.Contains('[') && filterString.Contains(']'))))
                this.FilterClass = FilterClass.AdvQueryBuilder;

            if ((this.FilterClass != FilterClass.SQL) && (!filterString.Contains('[') && !filterString.Contains(']')))
                this.FilterClass = FilterClass.SQL;

            this.FilterItems = new List<FilterItem>();
            // The text after the last ']' becomes a final piece, empty when the string ends in
            // ']'.
            string[] rawFilterItems = filterString.Split(']');

            foreach (string s in rawFilterItems)
            {
                FilterItem fi = new FilterItem(this, s);
                this.FilterItems.Add(fi);
            }
        }

        #endregion

        #region Methods

        public string GetFilterAsSQL()
        {
            if ((this.FilterClass == FilterClass.SQL) && (this.FilterItems.Count > 0))
                return this.FilterItems[0].Value;

            // For "[Status = Open] AND [Code Like A%]" with columns S and C, the loop builds "( S
            // =  Open AND  C LIKE  A%) "; pieces with no known column are skipped, and if none
            // match the result is "() ". Values go in as the filter text gives them, after
            // unescaping.
            String result = "(";

            foreach (FilterItem fi in this.FilterItems)
            {
                if (!String.IsNullOrEmpty(fi.PrivateField))
                {
                    result += fi.LogicalOperator + " ";

                    result += fi.PrivateField + " ";
                    result += fi.FilterOperatorSQLText + " ";
                    result += fi.Value;
                }
            }
            result += ") ";
            return result;
        }

        #endregion
    }
}
