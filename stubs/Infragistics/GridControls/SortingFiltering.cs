// Stand-in for the Infragistics ASP.NET control library, written from its callers (005, 002, 004):
// the Sorting and Filtering behaviours, the filter node base with its column syntax, and a text
// filter node (005 has number, date and bool nodes only).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.GridControls
{
    public enum SortingMode
    {
        /// <summary>
        /// This stub's SortingMode defines only Single, unlike the Infragistics enum, which also
        /// has Multi for sorting by several columns at once.
        /// </summary>
        Single
    }

    public enum FilteringVisibility
    {
        Visible,
        Hidden
    }

    public enum FilteringAlignment
    {
        /// <summary>
        /// Only Top is defined here, whereas the Infragistics enum also has Bottom, which places
        /// the filter row below the data rows.
        /// </summary>
        Top
    }

    public enum NumericFilterRules
    {
        All,
        Equals,
        DoesNotEqual,
        GreaterThan,
        GreaterThanOrEqualTo,
        LessThan,
        LessThanOrEqualTo,
        IsNull,
        IsNotNull
    }

    public enum DateTimeFilterRules
    {
        All,
        Equals,
        DoesNotEqual,
        Before,
        After,
        Today,
        Tomorrow,
        Yesterday,
        ThisWeek,
        NextWeek,
        LastWeek,
        ThisMonth,
        NextMonth,
        LastMonth,
        ThisQuarter,
        NextQuarter,
        LastQuarter,
        ThisYear,
        NextYear,
        LastYear,
        YearToDate,
        IsNull,
        IsNotNull
    }

    public enum BooleanFilterRules
    {
        All,
        True,
        False,
        IsNull,
        IsNotNull,
        IsNotTrue,
        IsNotFalse
    }

    public enum TextFilterRules
    {
        All,
        Equals,
        DoesNotEqual,
        BeginsWith,
        EndsWith,
        Contains,
        DoesNotContain,
        IsNull,
        IsNotNull
    }

    /// <summary>A column the grid is sorted by.</summary>
    public class SortedColumnInfo
    {
        public SortedColumnInfo(string columnKey, SortDirection sortDirection)
        {
            ColumnKey = columnKey;
            SortDirection = sortDirection;
        }

        public string ColumnKey { get; private set; }
        public SortDirection SortDirection { get; private set; }
    }

    public class SortedColumnCollection : Collection<SortedColumnInfo>
    {
        public void Add(GridField column, SortDirection direction)
        {
            Remove(column.Key);
            Add(new SortedColumnInfo(column.Key, direction));
        }

        public SortedColumnInfo this[string columnKey]
        {
            get
            {
                foreach (SortedColumnInfo info in this)
                {
                    if (info.ColumnKey == columnKey)
                    {
                        return info;
                    }
                }
                return null;
            }
        }

        internal void Remove(string columnKey)
        {
            SortedColumnInfo info = this[columnKey];
            if (info != null)
            {
                Remove(info);
            }
        }
    }

    /// <summary>
    /// Sorting by column header. A header click sorts ascending, a second click descending; the
    /// new column replaces the others (Single mode). SortExpression is "[Key]" or "[Key] DESC",
    /// comma-separated. Columns whose SortingColumnSetting has Sortable = false get no header link.
    /// </summary>
    public class Sorting : GridBehavior
    {
        private readonly SortingColumnSettings _columnSettings = new SortingColumnSettings();
        private readonly SortedColumnCollection _sortedColumns = new SortedColumnCollection();

        [DefaultValue(SortingMode.Single)]
        public SortingMode SortingMode
        {
            get { return GetValue("SortingMode", SortingMode.Single); }
            set { SetValue("SortingMode", value); }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SortingColumnSettings ColumnSettings
        {
            get { return _columnSettings; }
        }

        [Browsable(false)]
        public SortedColumnCollection SortedColumns
        {
            get { return _sortedColumns; }
        }

        public string SortExpression
        {
            get
            {
                List<string> parts = new List<string>();
                foreach (SortedColumnInfo info in _sortedColumns)
                {
                    parts.Add(FilteringNode.BracketColumnName(info.ColumnKey) + (info.SortDirection == SortDirection.Descending ? " DESC" : ""));
                }
                return string.Join(", ", parts.ToArray());
            }
        }

        internal bool IsSortable(GridField column)
        {
            SortingColumnSetting setting = _columnSettings[column.Key];
            return Enabled && (setting == null || setting.Sortable);
        }

        /// <summary>Sorts by a column as a header click does.</summary>
        internal void SortColumn(GridField column)
        {
            if (!IsSortable(column))
            {
                return;
            }
            SortedColumnInfo current = _sortedColumns[column.Key];
            SortDirection direction = current != null && current.SortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
            _sortedColumns.Clear();
            _sortedColumns.Add(column, direction);
            Grid.RequireDataBinding(true);
        }

        protected override object SaveViewState()
        {
            ArrayList sorted = new ArrayList();
            foreach (SortedColumnInfo info in _sortedColumns)
            {
                sorted.Add(new Pair(info.ColumnKey, info.SortDirection));
            }
            return new Pair(base.SaveViewState(), sorted);
        }

        protected override void LoadViewState(object savedState)
        {
            Pair state = (Pair)savedState;
            base.LoadViewState(state.First);
            _sortedColumns.Clear();
            foreach (Pair info in (ArrayList)state.Second)
            {
                _sortedColumns.Add(new SortedColumnInfo((string)info.First, (SortDirection)info.Second));
            }
        }

        protected override void TrackViewState()
        {
            base.TrackViewState();
            ((IStateManager)_columnSettings).TrackViewState();
        }
    }

    /// <summary>
    /// A filter condition on one column. Subclasses write it as SQL-style text through
    /// GetFilterRuleString, with the column in brackets ("[Key]").
    /// </summary>
    public abstract class FilteringNode : ObjectBase
    {
        public abstract string GetFilterRuleString(string columnKey);
        public abstract string GetFilterRuleString(string columnKey, bool isExcelStyleFiltering);
        public abstract string GetFilterRuleStringLQ(string columnKey);
        public abstract string GetFilterRuleStringLQ(string columnKey, bool caseSensitive);
        public abstract string GetFilterRuleStringEntity(string columnKey);

        internal static string BracketColumnName(string columnKey)
        {
            return "[" + columnKey.Replace("]", "]]") + "]";
        }

        protected string SQLEncodeColumnName(string columnKey)
        {
            return BracketColumnName(columnKey);
        }

        protected string EntityEncodeColumnName(string columnKey)
        {
            return "it." + BracketColumnName(columnKey);
        }

        internal object SaveNodeState()
        {
            return SaveViewState();
        }

        internal void LoadNodeState(object state)
        {
            LoadViewState(state);
        }
    }

    /// <summary>A filter condition on a text column.</summary>
    public class RuleTextNode : FilteringNode
    {
        public RuleTextNode()
        {
        }

        public RuleTextNode(TextFilterRules rule, string value)
        {
            Rule = rule;
            Value = value;
        }

        [DefaultValue(TextFilterRules.All)]
        public TextFilterRules Rule
        {
            get { return GetValue(0, TextFilterRules.All); }
            set { SetValue(0, value); }
        }

        [DefaultValue("")]
        public string Value
        {
            get { return GetValue(1, ""); }
            set { SetValue(1, value ?? ""); }
        }

        protected override int PropCount
        {
            get { return 2; }
        }

        public override string GetFilterRuleString(string columnKey)
        {
            return Sql(SQLEncodeColumnName(columnKey));
        }

        public override string GetFilterRuleString(string columnKey, bool isExcelStyleFiltering)
        {
            return GetFilterRuleString(columnKey);
        }

        public override string GetFilterRuleStringEntity(string columnKey)
        {
            return Sql(EntityEncodeColumnName(columnKey));
        }

        private string Sql(string column)
        {
            string value = Value.Replace("'", "''");
            switch (Rule)
            {
                case TextFilterRules.IsNull:
                    return column + " IS NULL";
                case TextFilterRules.IsNotNull:
                    return column + " IS NOT NULL";
            }
            if (Value.Length == 0)
            {
                return "";
            }
            switch (Rule)
            {
                case TextFilterRules.Equals:
                    return column + " = '" + value + "'";
                case TextFilterRules.DoesNotEqual:
                    return column + " <> '" + value + "'";
                case TextFilterRules.BeginsWith:
                    return column + " LIKE '" + value + "%'";
                case TextFilterRules.EndsWith:
                    return column + " LIKE '%" + value + "'";
                case TextFilterRules.Contains:
                    return column + " LIKE '%" + value + "%'";
                case TextFilterRules.DoesNotContain:
                    return column + " NOT LIKE '%" + value + "%'";
                default:
                    return "";
            }
        }

        /// <summary>The grid filters with SQL-style rule strings only; no caller asks for the LINQ form.</summary>
        public override string GetFilterRuleStringLQ(string columnKey)
        {
            // This stub does not build the LINQ form and throws NotSupportedException, unlike the
            // Infragistics node, which returns a LINQ filter expression for the column.
            throw new NotSupportedException();
        }

        public override string GetFilterRuleStringLQ(string columnKey, bool caseSensitive)
        {
            // The caseSensitive argument is ignored here, so this overload throws
            // NotSupportedException in the same way.
            return GetFilterRuleStringLQ(columnKey);
        }
    }

    /// <summary>A filter on one column: the column key and its condition node.</summary>
    public class ColumnFilter
    {
        public ColumnFilter(string columnKey, FilteringNode condition)
        {
            ColumnKey = columnKey;
            Condition = condition;
        }

        public string ColumnKey { get; private set; }
        public FilteringNode Condition { get; private set; }
    }

    public class ColumnFilters : Collection<ColumnFilter>
    {
        public ColumnFilter this[string columnKey]
        {
            get
            {
                foreach (ColumnFilter filter in this)
                {
                    if (filter.ColumnKey == columnKey)
                    {
                        return filter;
                    }
                }
                return null;
            }
        }
    }

    /// <summary>
    /// Column filtering through a filter row: per column a rule list and a value box that post
    /// back. The filters become FilterExpression, the conditions of the column filters joined
    /// with AND. A column's kind (number, date, bool or text) is taken from the bound data.
    /// </summary>
    public class Filtering : GridBehavior
    {
        private readonly ColumnFilteringSettings _columnSettings = new ColumnFilteringSettings(null);
        private readonly ColumnFilters _columnFilters = new ColumnFilters();
        private Dictionary<string, char> _kinds = new Dictionary<string, char>();

        [DefaultValue(FilteringVisibility.Visible)]
        public FilteringVisibility Visibility
        {
            get { return GetValue("Visibility", FilteringVisibility.Visible); }
            set { SetValue("Visibility", value); }
        }

        [DefaultValue(FilteringAlignment.Top)]
        public FilteringAlignment Alignment
        {
            get { return GetValue("Alignment", FilteringAlignment.Top); }
            set { SetValue("Alignment", value); }
        }

        [DefaultValue(true)]
        public bool AnimationEnabled
        {
            get { return GetValue("AnimationEnabled", true); }
            set { SetValue("AnimationEnabled", value); }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ColumnFilteringSettings ColumnSettings
        {
            get { return _columnSettings; }
        }

        [Browsable(false)]
        public ColumnFilters ColumnFilters
        {
            get { return _columnFilters; }
        }

        public string FilterExpression
        {
            get
            {
                List<string> parts = new List<string>();
                foreach (ColumnFilter filter in _columnFilters)
                {
                    string rule = filter.Condition.GetFilterRuleString(filter.ColumnKey);
                    if (!string.IsNullOrEmpty(rule))
                    {
                        parts.Add(rule);
                    }
                }
                return string.Join(" AND ", parts.ToArray());
            }
        }

        /// <summary>Applies the current column filters: back to the first page and bind again.</summary>
        public void ApplyFilter()
        {
            Grid.BehaviorEvents.OnPartialResetToDefault();
            Grid.RequireDataBinding(true);
        }

        internal bool IsFilterable(GridField column)
        {
            ColumnFilteringSetting setting = _columnSettings[column.Key];
            return setting == null || setting.Enabled;
        }

        internal bool RowVisible
        {
            get { return Enabled && Visibility == FilteringVisibility.Visible; }
        }

        /// <summary>Remembers the kind of each column from the type of its bound data.</summary>
        internal void SetColumnType(string columnKey, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            char kind = 't';
            if (type == typeof(DateTime))
            {
                kind = 'd';
            }
            else if (type == typeof(bool))
            {
                kind = 'b';
            }
            else if (type.IsPrimitive || type == typeof(decimal))
            {
                kind = 'n';
            }
            _kinds[columnKey] = kind;
        }

        /// <summary>Reads the filter row's posted rules and values; true when the filters changed.</summary>
        internal bool LoadPostData(string prefix, NameValueCollection postCollection)
        {
            string before = FilterExpression;
            string rulePrefix = prefix + "r$";
            foreach (string name in postCollection.AllKeys)
            {
                if (name == null || !name.StartsWith(rulePrefix, StringComparison.Ordinal))
                {
                    continue;
                }
                string key = name.Substring(rulePrefix.Length);
                char kind;
                if (!_kinds.TryGetValue(key, out kind))
                {
                    continue;
                }
                FilteringNode node = CreateNode(kind, postCollection[name], (postCollection[prefix + "v$" + key] ?? "").Trim());
                ColumnFilter existing = _columnFilters[key];
                if (existing != null)
                {
                    _columnFilters.Remove(existing);
                }
                if (node != null && node.GetFilterRuleString(key) != "")
                {
                    _columnFilters.Add(new ColumnFilter(key, node));
                }
            }
            return FilterExpression != before;
        }

        private static FilteringNode CreateNode(char kind, string ruleName, string text)
        {
            switch (kind)
            {
                case 'n':
                    double number;
                    NumericFilterRules numberRule = (NumericFilterRules)Enum.Parse(typeof(NumericFilterRules), ruleName);
                    if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                    {
                        return new RuleNumberNode(numberRule, number);
                    }
                    RuleNumberNode nullTest = new RuleNumberNode();
                    nullTest.Rule = numberRule;
                    return nullTest;
                case 'd':
                    DateTimeFilterRules dateRule = (DateTimeFilterRules)Enum.Parse(typeof(DateTimeFilterRules), ruleName);
                    RuleDateNode dateNode = new RuleDateNode();
                    dateNode.Rule = dateRule;
                    DateTime date;
                    if (DateTime.TryParseExact(text, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    {
                        dateNode.Value = date;
                    }
                    return dateNode;
                case 'b':
                    RuleBoolNode boolNode = new RuleBoolNode();
                    boolNode.Rule = (BooleanFilterRules)Enum.Parse(typeof(BooleanFilterRules), ruleName);
                    return boolNode;
                default:
                    return new RuleTextNode((TextFilterRules)Enum.Parse(typeof(TextFilterRules), ruleName), text);
            }
        }

        /// <summary>Writes the filter cell of a column: a rule list and, unless the column is boolean, a value box.</summary>
        internal void RenderFilterCell(HtmlTextWriter writer, GridField column, string prefix, string postBack)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            char kind;
            if (IsFilterable(column) && _kinds.TryGetValue(column.Key, out kind))
            {
                ColumnFilter filter = _columnFilters[column.Key];
                Type rules = kind == 'n' ? typeof(NumericFilterRules) : kind == 'd' ? typeof(DateTimeFilterRules) : kind == 'b' ? typeof(BooleanFilterRules) : typeof(TextFilterRules);
                string selected = kind == 't' ? "Contains" : kind == 'b' ? "All" : "Equals";
                string value = "";
                if (filter != null)
                {
                    DescribeNode(filter.Condition, out selected, out value);
                }
                writer.AddAttribute(HtmlTextWriterAttribute.Name, prefix + "r$" + column.Key);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "form-control input-sm");
                writer.AddAttribute(HtmlTextWriterAttribute.Onchange, postBack);
                writer.RenderBeginTag(HtmlTextWriterTag.Select);
                foreach (string name in Enum.GetNames(rules))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Value, name);
                    if (name == selected)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
                    }
                    writer.RenderBeginTag(HtmlTextWriterTag.Option);
                    writer.WriteEncodedText(name);
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();
                if (kind != 'b')
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
                    writer.AddAttribute(HtmlTextWriterAttribute.Name, prefix + "v$" + column.Key);
                    writer.AddAttribute(HtmlTextWriterAttribute.Value, value);
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "form-control input-sm");
                    if (kind == 'd')
                    {
                        writer.AddAttribute("placeholder", "dd/mm/yyyy");
                    }
                    writer.AddAttribute(HtmlTextWriterAttribute.Onchange, postBack);
                    writer.RenderBeginTag(HtmlTextWriterTag.Input);
                    writer.RenderEndTag();
                }
            }
            writer.RenderEndTag();
        }

        private static void DescribeNode(FilteringNode node, out string rule, out string value)
        {
            value = "";
            RuleNumberNode number = node as RuleNumberNode;
            RuleDateNode date = node as RuleDateNode;
            RuleBoolNode boolean = node as RuleBoolNode;
            RuleTextNode text = node as RuleTextNode;
            if (number != null)
            {
                rule = number.Rule.ToString();
                value = double.IsNaN(number.Value) ? "" : number.Value.ToString(CultureInfo.CurrentCulture);
            }
            else if (date != null)
            {
                rule = date.Rule.ToString();
                value = date.Value == DateTime.MinValue ? "" : date.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
            else if (boolean != null)
            {
                rule = boolean.Rule.ToString();
            }
            else
            {
                rule = text.Rule.ToString();
                value = text.Value;
            }
        }

        protected override object SaveViewState()
        {
            ArrayList filters = new ArrayList();
            foreach (ColumnFilter filter in _columnFilters)
            {
                filters.Add(new Triplet(filter.ColumnKey, filter.Condition.GetType().FullName, filter.Condition.SaveNodeState()));
            }
            ArrayList kinds = new ArrayList();
            foreach (KeyValuePair<string, char> pair in _kinds)
            {
                kinds.Add(pair.Key + "|" + pair.Value);
            }
            return new Triplet(base.SaveViewState(), filters, kinds);
        }

        protected override void LoadViewState(object savedState)
        {
            Triplet state = (Triplet)savedState;
            base.LoadViewState(state.First);
            _columnFilters.Clear();
            foreach (Triplet filter in (ArrayList)state.Second)
            {
                FilteringNode node = (FilteringNode)Activator.CreateInstance(typeof(FilteringNode).Assembly.GetType((string)filter.Second));
                node.LoadNodeState(filter.Third);
                _columnFilters.Add(new ColumnFilter((string)filter.First, node));
            }
            foreach (string kind in (ArrayList)state.Third)
            {
                int bar = kind.LastIndexOf('|');
                _kinds[kind.Substring(0, bar)] = kind[bar + 1];
            }
        }

        protected override void TrackViewState()
        {
            base.TrackViewState();
            ((IStateManager)_columnSettings).TrackViewState();
        }
    }
}
