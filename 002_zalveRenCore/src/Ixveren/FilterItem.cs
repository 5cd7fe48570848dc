/*
 * Parses one piece of a bracketed filter string, such as " AND [Code Like A%", into a logical
 * operator, a public field name, an operator and a value, and renders each as SQL text.
 * IxverenFilter makes one per piece and reads LogicalOperator, PrivateField, FilterOperatorSQLText
 * and Value. The operator and field are found once in the constructor; the getters recompute on
 * each read. PrivateField turns the public name into a column name through a static SysFields
 * table filled from the database under a lock.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using zalveRen.Core.Data;
using zalveRen.Core.Data.dsEquipTableAdapters;
using System.Configuration;
using System.Text.RegularExpressions;

namespace zalveRen.Core.Ixveren
{
    public class FilterItem
    {
        #region Fields

        private IxverenFilter filter;
        private string rawFilterText;
        private FilterOp? filterOp;
        private int filterOpPosition;
        private string publicField;

        /// <summary>
        /// Static, so one table serves every FilterItem in the process; PrivateField recreates it
        /// if it is null.
        /// </summary>
        private static dsEquip.SysFieldsDataTable sysFields = new dsEquip.SysFieldsDataTable();
        // The shared table is refilled for one entity type at a time, so reads and fills take
        // turns.
        private static readonly object sysFieldsLock = new object();

        #endregion

        #region Properties

        /// <summary>
        /// Index of the first '[' in the piece, or -1 when there is none.
        /// </summary>
        private int IndexOfBracket
        {
            get
            {
                if (this.rawFilterText.Contains("["))
                    return this.rawFilterText.IndexOf("[");
                else
                    return -1;
            }
        }

        /// <summary>
        /// Everything before the bracket, spaces included: " AND " for " AND [Code Like A%", and
        /// empty for a piece starting with '['.
        /// </summary>
        public string LogicalOperator
        {
            get
            {
                if (this.filter.FilterClass == FilterClass.SQL)
                    return "";

                if (this.IndexOfBracket >= 0)
                    return this.rawFilterText.Substring(0, this.IndexOfBracket);
                else
                    return this.rawFilterText;
            }
        }

        public string FilterOperatorSQLText
        {
            get
            {
                if (this.filter.FilterClass == FilterClass.SQL)
                    return "";

                return this.GetOperatorSQLText(this.filterOp);
            }
        }

        public string PrivateField
        {
            get
            {
                if (this.filter.FilterClass == FilterClass.SQL)
                    return "";

                // The lock spans both the fill and the scan, so a fill for another entity type
                // cannot clear rows mid-lookup; callers wait while a fill queries the database.
                lock (FilterItem.sysFieldsLock)
                {
                    if (FilterItem.sysFields == null) FilterItem.sysFields = new dsEquip.SysFieldsDataTable();

                    if (String.IsNullOrEmpty(this.publicField))
                        return "";

                    FilterItem.sysFields.Select("EntityId = " + ((int)this.filter.FilterEntityType).ToString());

                    // Fills only when no row for this entity type is present; because a fill
                    // clears the table first, alternating entity types refetch each time.
                    if ((from row in FilterItem.sysFields.Select("EntityId = " + ((int)this.filter.FilterEntityType).ToString()) select row).FirstOrDefault() == null)
                        FilterItem.FillSysFieldsByEntityType(this.filter.FilterEntityType);

                    // The public name must match exactly and with the same case; no match gives
                    // "", and GetFilterAsSQL then leaves the piece out.
                    foreach (dsEquip.SysFieldsRow r in FilterItem.sysFields.Rows)
                    {
                        if (r.EntityId == (int)this.filter.FilterEntityType && r.PublicName_2 == this.publicField)
                            return r.PrivateName_2;
                    }
                    return "";
                }
            }
        }

        public string Value
        {
            get
            {
                if (this.filter.FilterClass == FilterClass.SQL)
                    return rawFilterText;

                // No operator was found, as in the empty piece after a final ']', so there is no
                // value.
                if (this.filterOpPosition == -1)
                    return "";

                if (this.filterOp == FilterOp.IsEmpty || this.filterOp == FilterOp.IsNotEmpty)
                    return "";

                // Everything after the operator text: in "[Qty From 1 to 5" the operator starts at
                // 5, so this gives " 1 to 5", which the From step turns into " 1 AND 5" to follow
                // BETWEEN.
                String text = this.rawFilterText.Substring(this.filterOpPosition + this.GetFilterOpText(this.filterOp).Length);

                // Only a From range joins its two ends with "to"; the rest of the value keeps its case.
                if (this.filterOp == FilterOp.From)
                    text = Regex.Replace(text, " TO ", " AND ", RegexOptions.IgnoreCase);

                // Unescaping runs only after the operator has been located on the raw text, so
                // escaped operator characters inside a value are never taken for the operator.
                return UnEscapeFilterOps(text);
            }
        }
        #endregion Properties

        #region Constructors

        public FilterItem(IxverenFilter filter, string rawFilterText)
        {
            this.rawFilterText = rawFilterText;
            this.filter = filter;

            // Order matters: the position needs filterOp and the field name needs both, so moving
            // these calls around leaves the field name empty.
            this.filterOp = this.GetFilterOp();
            this.filterOpPosition = this.GetFilterOpPosition();
            this.publicField = this.GetPublicField();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The operator that comes first in the text; at the same place the one listed first, so
        /// longer operators win over the shorter ones they contain.
        /// </summary>
        private FilterOp? GetFilterOp()
        {
            FilterOp? found = null;
            int foundPosition = -1;
            foreach (FilterOp o in Enum.GetValues(typeof(FilterOp)))
            {
                int position = this.IndexOfFilterOp(o);
                if (position >= 0 && (found == null || position < foundPosition))
                {
                    found = o;
                    foundPosition = position;
                }
            }
            return found;
        }

        public int GetFilterOpPosition()
        {
            if (!this.filterOp.HasValue)
                return -1;

            return this.IndexOfFilterOp(this.filterOp.Value);
        }

        /// <summary>
        /// Word operators such as Like count only as whole words, so a field name or value that
        /// merely contains one is not taken for it.
        /// </summary>
        private int IndexOfFilterOp(FilterOp op)
        {
            string opText = this.GetFilterOpText(op);
            // Symbol operators are matched literally. A word operator is wrapped in \b, so "Like"
            // is not found inside "Unlike" or "Likely", while case is ignored, so "like" still
            // counts.
            string pattern = char.IsLetter(opText[0]) ? @"\b" + opText + @"\b" : Regex.Escape(opText);
            Match match = Regex.Match(this.rawFilterText, pattern, RegexOptions.IgnoreCase);
            return match.Success ? match.Index : -1;
        }

        public string GetPublicField()
        {
            if (this.filterOpPosition == -1 || !this.filterOp.HasValue)
                return "";

            if (this.IndexOfBracket == -1)
                return "";

            // The field name lies between the bracket and the operator: in "[Status = Open" the
            // bracket is at 0 and "=" at 8, so 7 characters from index 1 give "Status ", trimmed
            // to "Status".
            return this.rawFilterText.Substring(this.IndexOfBracket + 1, this.filterOpPosition - 1 - this.IndexOfBracket).Trim();
        }

        /// <summary>
        /// Text searched for in the filter; every FilterOp value is searched, and a member with no
        /// case here returns null.
        /// </summary>
        private string GetFilterOpText(FilterOp? op)
        {
            if (!op.HasValue)
                return null;

            switch (op)
            {
                case FilterOp.NotEqual: { return "<>"; }
                case FilterOp.GreaterThanOrEqual: { return ">="; }
                case FilterOp.LessThanOrEqual: { return "<="; }
                case FilterOp.Equal: { return "="; }
                case FilterOp.LessThan: { return "<"; }
                case FilterOp.GreaterThan: { return ">"; }
                case FilterOp.Unlike: { return "Unlike"; }
                case FilterOp.Like: { return "Like"; }
                case FilterOp.From: { return "From"; }
                case FilterOp.IsNotEmpty: { return "IsNotEmpty"; }
                case FilterOp.IsEmpty: { return "IsEmpty"; }
            }
            return null;
        }

        private string GetOperatorSQLText(FilterOp? op)
        {
            if (!op.HasValue)
                return "";

            switch (op)
            {
                case FilterOp.NotEqual: { return "<>"; }
                case FilterOp.GreaterThanOrEqual: { return ">="; }
                case FilterOp.LessThanOrEqual: { return "<="; }
                case FilterOp.Equal: { return "="; }
                case FilterOp.LessThan: { return "<"; }
                case FilterOp.GreaterThan: { return ">"; }
                case FilterOp.Unlike: { return "NOT LIKE"; }
                case FilterOp.Like: { return "LIKE"; }
                case FilterOp.From: { return "BETWEEN"; }
                case FilterOp.IsNotEmpty: { return "IS NOT NULL"; }
                case FilterOp.IsEmpty: { return "IS NULL"; }
            }
            return "";
        }

        private string GetPrivateField(string publicField, DBXEntityType filterEntityType)
        {
            if (String.IsNullOrEmpty(publicField))
                return "";

            var r = from t in FilterItem.sysFields where t.EntityId == (int)filterEntityType select t;

            lock (FilterItem.sysFieldsLock)
            {
                if ((from t in FilterItem.sysFields select t).FirstOrDefault() == null)
                    FilterItem.FillSysFieldsByEntityType(filterEntityType);
            }

            return "";
        }

        /// <summary>
        /// Both callers hold sysFieldsLock while this runs. ClearBeforeFill empties the shared
        /// table first, leaving only rows for the requested entity type, and the adapter is
        /// disposed when the using block ends.
        /// </summary>
        private static void FillSysFieldsByEntityType(DBXEntityType filterEntityType)
        {
            using (SysFieldsTableAdapter sysFieldsAdapter = new SysFieldsTableAdapter())
            {
                sysFieldsAdapter.Connection.ConnectionString = ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;
                sysFieldsAdapter.ClearBeforeFill = true;
                sysFieldsAdapter.FillByDBXEntityTypeId(FilterItem.sysFields, (int)filterEntityType);
            }
        }

        private String UnEscapeFilterOps(string value)
        {
            if (String.IsNullOrEmpty(value))
                return value;

            // Replacements run one after another: brackets, comparison signs and quotes first,
            // then the space-padded forms that become operator words. An apostrophe comes back as
            // two single quotes, the doubled form SQL string literals use.
            return value.Replace("&#91;", "[")
                .Replace("&#93;", "]")
                .Replace("&lt;", "<")
                .Replace("&gt;", ">")
                .Replace("&eq;", "=")
                .Replace("&apos;", "''")
                .Replace("&quot;", "\"")
                .Replace(" &#37; ", " LIKE ")
                .Replace(" &#126; ", " UNLIKE ")
                .Replace(" &#123; ", " IN ")
                .Replace(" &#125; ", " NOTIN ")
                .Replace(" &#42; ", " ISEMPTY ")
                .Replace(" &#94; ", " ISNOTEMPTY ");
        }
        #endregion
    }
}
