// Stand-in for the Infragistics ASP.NET control library, written from its callers (005, 002, 004):
// the data grid. It binds a DataSource, a DataSourceID or the data a CustomDataBinding handler
// supplies, raises InitializeRow and DataBound, and renders an HTML table with sortable headers,
// a filter row and the pager of 005's Paging behaviour. There is no client-side object model.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Rebinds in PreRender for as long as a bind is requested. Each bind resets the row window to
    /// 0 and 0 and lets behaviours adjust it through OnDataBinding. A CustomDataBinding handler
    /// that sets Cancel supplies one page of rows and the total count. Otherwise the grid selects
    /// the data itself, applies the filter and sort to a DataTable through a DataView, and slices
    /// it by StartRowIndex and MaximumRows. Each column then yields one item per record, and
    /// InitializeRow is raised for each record. Behaviour state is saved under the behaviour's Name
    /// and held until OnBehaviorAdded when that behaviour is not yet present. Post-back arguments
    /// "Sort:key" and "Page:n" are routed to ProcessGridAction.
    /// </summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class WebDataGrid : WebControl, IControlMain, INamingContainer, IPostBackEventHandler, IPostBackDataHandler
    {
        public static readonly object EventPageChangedID = new object();
        private static readonly object EventInitializeRow = new object();
        private static readonly object EventCustomDataBinding = new object();
        private static readonly object EventDataBound = new object();

        private readonly RunBot _runBot;
        private readonly GridBehaviorEvents _behaviorEvents;
        private readonly GridBehaviors _behaviors;
        private readonly GridFieldCollection _columns = new GridFieldCollection();
        private readonly List<GridRecord> _rows = new List<GridRecord>();
        private readonly DataSourceObjectView _dataView = new DataSourceObjectView();
        private readonly Dictionary<string, object> _pendingBehaviorState = new Dictionary<string, object>();
        private Control _templateContainerControl;
        private TemplateContainer _errorTemplateContainer;
        private object _dataSource;
        private bool _requiresDataBinding = true;
        private bool _loaded;
        private int _scrollTop;
        private int _nextRoleIndex = 1;
        internal int _customBindingRecordCount;
        internal bool _suspendCustomDataBind;
        internal int[] _dateIndeces = new int[0];

        public WebDataGrid()
        {
            _runBot = new RunBot(this);
            _behaviorEvents = new GridBehaviorEvents(this);
            _behaviors = new GridBehaviors(this);
            ShowHeader = true;
            DataKeyFields = "";
            DefaultColumnWidth = Unit.Empty;
        }

        #region Events

        public event InitializeRowEventHandler InitializeRow
        {
            add { Events.AddHandler(EventInitializeRow, value); }
            remove { Events.RemoveHandler(EventInitializeRow, value); }
        }

        /// <summary>Raised before each bind; a handler that supplies the data sets Cancel and DataSource.</summary>
        public event DataBindingEventHandler CustomDataBinding
        {
            add { Events.AddHandler(EventCustomDataBinding, value); }
            remove { Events.RemoveHandler(EventCustomDataBinding, value); }
        }

        public event EventHandler DataBound
        {
            add { Events.AddHandler(EventDataBound, value); }
            remove { Events.RemoveHandler(EventDataBound, value); }
        }

        public event PageIndexChangedHandler PageIndexChanged
        {
            add { Events.AddHandler(EventPageChangedID, value); }
            remove { Events.RemoveHandler(EventPageChangedID, value); }
        }

        [Browsable(false)]
        public EventHandlerList GridEvents
        {
            get { return Events; }
        }

        #endregion

        #region Properties used by the application

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridFieldCollection Columns
        {
            get { return _columns; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridBehaviors Behaviors
        {
            get { return _behaviors; }
        }

        [Browsable(false)]
        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        public string DataSourceID { get; set; }

        public bool AutoGenerateColumns { get; set; }

        public string StyleSetName { get; set; }

        public Unit DefaultColumnWidth { get; set; }

        [Browsable(false)]
        public GridRecordCollection Rows
        {
            get { return new GridRecordCollection(_rows); }
        }

        public int ScrollTop
        {
            get { return _scrollTop; }
            set
            {
                int old = _scrollTop;
                _scrollTop = value;
                if (old != value)
                {
                    _behaviorEvents.OnScrollTopChanged(old);
                }
            }
        }

        #endregion

        #region Framework surface used by the behaviours

        [Browsable(false)]
        public RunBot RunBot
        {
            get { return _runBot; }
        }

        [Browsable(false)]
        public GridBehaviorEvents BehaviorEvents
        {
            get { return _behaviorEvents; }
        }

        [Browsable(false)]
        public GridBehaviorCollection BehaviorsInternal
        {
            get { return _behaviors; }
        }

        [Browsable(false)]
        public bool IsInitialized { get; private set; }

        /// <summary>True when the last bind took its data from a CustomDataBinding handler.</summary>
        [Browsable(false)]
        public bool CustomBinding { get; private set; }

        [Browsable(false)]
        public bool RequireRecordsClear { get; set; }

        [Browsable(false)]
        public Control TemplateContainerControl
        {
            get
            {
                EnsureTemplateContainerControl();
                return _templateContainerControl;
            }
        }

        /// <summary>Adds the holder of behaviour templates as the grid's first child (rendered by the behaviours).</summary>
        private void EnsureTemplateContainerControl()
        {
            if (_templateContainerControl == null)
            {
                _templateContainerControl = new Control();
                Controls.Add(_templateContainerControl);
            }
        }

        public DataSourceObjectView GetDataView()
        {
            return _dataView;
        }

        public DataSourceObjectView GetCrudDataView(bool create)
        {
            return _dataView;
        }

        /// <summary>Asks for a bind before the grid renders (or stops asking, with false).</summary>
        public void RequireDataBinding(bool require)
        {
            _requiresDataBinding = require;
        }

        /// <summary>Drops the bound rows; the grid binds again before it renders.</summary>
        public void InvalidateDataSource()
        {
            _rows.Clear();
            _requiresDataBinding = true;
        }

        /// <summary>Every render of the stand-in is a full render.</summary>
        public void RequestFullAsyncRender()
        {
        }

        /// <summary>Carries out a grid action: "Sort" (value = column key) or "Page" (value = page command).</summary>
        public void ProcessGridAction(string type, object value, object tag)
        {
            if (type == "Sort")
            {
                GridField column = _columns.FromKey((string)value);
                if (column != null && _behaviors.Sorting != null)
                {
                    _behaviors.Sorting.SortColumn(column);
                }
            }
            else if (type == "Page")
            {
                HandleCommandEventArgs args = new HandleCommandEventArgs("Page", value);
                foreach (GridBehavior behavior in _behaviors)
                {
                    if (behavior.HandleCommand(this, args) || args.Handled)
                    {
                        break;
                    }
                }
            }
        }

        internal void OnBehaviorAdded(GridBehavior behavior)
        {
            object state;
            if (_pendingBehaviorState.TryGetValue(behavior.Name, out state))
            {
                _pendingBehaviorState.Remove(behavior.Name);
                behavior.LoadState(state);
            }
            if (IsTrackingViewState)
            {
                behavior.StartTracking();
            }
            if (IsInitialized)
            {
                AssignRoles(behavior);
            }
            if (_loaded)
            {
                behavior.Load();
            }
        }

        private void AssignRoles(GridBehavior behavior)
        {
            IGridBehavior roles = behavior;
            for (int i = 0; i < roles.GetRoleCount(); i++)
            {
                Framework.AppStyling.RoleInfo role = roles.GetRoleInfo(i);
                role.Index = _nextRoleIndex++;
                _runBot.StyleBot.RegisterRole(role, "igg_");
            }
        }

        #endregion

        #region Compile surface of the vendor's client object model (no client here)

        [Browsable(false)] public GridFieldCollection ColumnsInternal { get { return _columns; } }
        [Browsable(false)] public GridFieldCollection Fields { get { return _columns; } }
        [Browsable(false)] public bool HasColumnsInternal { get { return _columns.Count > 0; } }
        [Browsable(false)] public bool HasHeaderLayout { get { return false; } }
        [Browsable(false)] public HeaderLayout HeaderLayout { get { return new HeaderLayout(); } }
        [Browsable(false)] public EditorProviderCollection EditorProviders { get { return new EditorProviderCollection(); } }
        [Browsable(false)] public bool ShouldRegisterEditorProviders { get { return false; } }
        [Browsable(false)] public ClientBindingCollection ClientBindingSettings { get { return new ClientBindingCollection(); } }
        [Browsable(false)] public object ClientBindingDataContext { get; set; }
        [Browsable(false)] public GridRenderer Renderer { get { return new GridRenderer(); } }
        [Browsable(false)] public bool IsLoadingClientCollections { get; set; }
        [Browsable(false)] public bool IsLoadingFieldsFromClient { get; set; }
        [Browsable(false)] public bool HasEmptyRowsTemplate { get { return false; } }
        [Browsable(false)] public bool HasDateDataKey { get { return false; } }
        [Browsable(false)] public bool HasMultiColFooters { get { return false; } }
        [Browsable(false)] public bool IsWidthEmpty { get { return Width.IsEmpty; } }
        [Browsable(false)] public bool IsSetVisibleOnClient { get { return false; } }
        [Browsable(false)] public bool IsError { get; set; }
        [Browsable(false)] public bool HasErrorTemplate { get { return false; } }
        [Browsable(false)] public string ErrorMessage { get; set; }
        [Browsable(false)] public string ErrorStackTrace { get; set; }
        [Browsable(false)] public bool NeedsDataSourceInvalidated { get; set; }
        [Browsable(false)] public bool NeedsRecordsClear { get; set; }
        [Browsable(false)] public bool DelaySourceFiltering { get; set; }
        [Browsable(false)] public bool NeedsBinding { get; set; }
        [Browsable(false)] public bool DeferLoadPostDataProcessing { get { return false; } }
        [Browsable(false)] public Unit HeightOfControl { get { return Height; } }
        public string AltItemCssClass { get; set; }
        public string DataKeyFields { get; set; }
        public bool ShowHeader { get; set; }
        public bool ShowFooter { get; set; }
        /// <summary>
        /// EnableAjax is stored but never read, so sorting, paging and filtering always cause full
        /// post-backs here, unlike the Infragistics grid, which handles them through AJAX callbacks
        /// when this is on.
        /// </summary>
        public bool EnableAjax { get; set; }
        public bool EnableClientRendering { get; set; }
        /// <summary>
        /// EnableDataViewState is stored but never read, and _requiresDataBinding starts true, so
        /// the rows are rebuilt on every request. The Infragistics grid, with this on, keeps its
        /// bound data in view state so that a post-back can render without binding again.
        /// </summary>
        public bool EnableDataViewState { get; set; }

        [Browsable(false)]
        public Control ErrorTemplateContainer
        {
            get { return _errorTemplateContainer ?? (_errorTemplateContainer = new TemplateContainer(this)); }
        }

        public GridField FindColumn(string key)
        {
            return _columns.FromKey(key);
        }

        public GridField FindInternalColumn(string key)
        {
            return _columns.FromKey(key);
        }

        /// <summary>The bound rows as a JSON array of objects (data fields and unbound fields by name).</summary>
        public string GetJSONDataSource(StringBuilder builder, List<string> dataFields, List<string> unboundFields)
        {
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            foreach (GridRecord record in _rows)
            {
                Dictionary<string, object> row = new Dictionary<string, object>();
                foreach (ControlDataItem item in record.Items)
                {
                    BoundDataField bound = item.Column as BoundDataField;
                    string name = bound != null ? bound.DataFieldName : item.Column.Key;
                    if (dataFields.Contains(name) || unboundFields.Contains(name))
                    {
                        row[name] = item.Value == DBNull.Value ? null : item.Value;
                    }
                }
                rows.Add(row);
            }
            return builder.Append(new JavaScriptSerializer().Serialize(rows)).ToString();
        }

        [Browsable(false)]
        public XmlNode XmlRoot
        {
            get
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml("<rows/>");
                return document.DocumentElement;
            }
        }

        #endregion

        #region Life cycle

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            IsInitialized = true;
            EnsureTemplateContainerControl();
            foreach (GridBehavior behavior in _behaviors)
            {
                AssignRoles(behavior);
                ITemplateBehavior templates = behavior as ITemplateBehavior;
                if (templates != null)
                {
                    templates.InstantiateTemplates();
                }
            }
            if (Page != null)
            {
                Page.RegisterRequiresPostBack(this);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            _loaded = true;
            foreach (GridBehavior behavior in _behaviors)
            {
                behavior.Load();
            }
            _behaviorEvents.OnBehaviorsLoaded();
            base.OnLoad(e);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            while (_requiresDataBinding)
            {
                DataBind();
            }
            if (Page != null)
            {
                Page.ClientScript.GetPostBackEventReference(this, "");
            }
        }

        protected override void OnUnload(EventArgs e)
        {
            foreach (GridBehavior behavior in _behaviors)
            {
                behavior.Unload();
            }
            base.OnUnload(e);
        }

        protected override void TrackViewState()
        {
            base.TrackViewState();
            foreach (GridBehavior behavior in _behaviors)
            {
                behavior.StartTracking();
            }
        }

        protected override object SaveViewState()
        {
            object baseState = base.SaveViewState();
            ArrayList behaviors = new ArrayList();
            foreach (GridBehavior behavior in _behaviors)
            {
                object state = behavior.SaveState();
                if (state != null)
                {
                    behaviors.Add(new Pair(behavior.Name, state));
                }
            }
            if (baseState == null && behaviors.Count == 0)
            {
                return null;
            }
            return new Pair(baseState, behaviors);
        }

        protected override void LoadViewState(object savedState)
        {
            Pair state = (Pair)savedState;
            base.LoadViewState(state.First);
            foreach (Pair behaviorState in (ArrayList)state.Second)
            {
                GridBehavior behavior = _behaviors.GetBehavior((string)behaviorState.First);
                if (behavior != null)
                {
                    behavior.LoadState(behaviorState.Second);
                }
                else
                {
                    _pendingBehaviorState[(string)behaviorState.First] = behaviorState.Second;
                }
            }
            CustomBinding = (bool?)ViewState["CustomBinding"] ?? false;
            _dataView.DataAdapter.RecordCount = (int?)ViewState["RecordCount"] ?? 0;
            _customBindingRecordCount = CustomBinding ? _dataView.DataAdapter.RecordCount : 0;
            _runBot.LoadViewStateCalled = true;
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            Filtering filtering = _behaviors.Filtering;
            return filtering != null && filtering.Enabled && filtering.LoadPostData(UniqueID + IdSeparator, postCollection);
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            _behaviors.Filtering.ApplyFilter();
        }

        /// <summary>Header links post "Sort:key", page links "Page:n".</summary>
        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            int colon = eventArgument.IndexOf(':');
            if (colon > 0)
            {
                ProcessGridAction(eventArgument.Substring(0, colon), eventArgument.Substring(colon + 1), null);
            }
        }

        #endregion

        #region Data binding

        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            PerformDataBinding();
        }

        protected virtual void OnCustomDataBinding(DataBindingEventArgs e)
        {
            DataBindingEventHandler handler = (DataBindingEventHandler)Events[EventCustomDataBinding];
            if (handler != null && !_suspendCustomDataBind)
            {
                handler(this, e);
            }
        }

        protected virtual void OnInitializeRow(RowEventArgs e)
        {
            InitializeRowEventHandler handler = (InitializeRowEventHandler)Events[EventInitializeRow];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnDataBound(EventArgs e)
        {
            EventHandler handler = (EventHandler)Events[EventDataBound];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void PerformDataBinding()
        {
            _requiresDataBinding = false;
            RequireRecordsClear = false;
            DataSourceObject window = _dataView.OwnerDataSource;
            window.StartRowIndex = 0;
            window.MaximumRows = 0;
            _behaviorEvents.OnDataBinding();

            Sorting sorting = _behaviors.Sorting;
            Filtering filtering = _behaviors.Filtering;
            string sortExpression = sorting != null && sorting.Enabled ? sorting.SortExpression : "";
            string filterExpression = filtering != null && filtering.Enabled ? filtering.FilterExpression : "";
            DataSourceSelectArguments arguments = new DataSourceSelectArguments(sortExpression, window.StartRowIndex, window.MaximumRows);
            arguments.RetrieveTotalRowCount = true;
            DataBindingEventArgs e = new DataBindingEventArgs(arguments, filterExpression);
            OnCustomDataBinding(e);

            List<object> items;
            if (e.Cancel)
            {
                // The handler supplied one page of data and the total count itself.
                CustomBinding = true;
                items = ToList(e.DataSource);
                _customBindingRecordCount = arguments.TotalRowCount >= 0 ? arguments.TotalRowCount : items.Count;
                _dataView.DataAdapter.RecordCount = _customBindingRecordCount;
            }
            else
            {
                CustomBinding = false;
                items = ToList(SelectData(sortExpression, filterExpression));
                _dataView.DataAdapter.RecordCount = items.Count;
                int start = Math.Min(window.StartRowIndex, items.Count);
                int count = window.MaximumRows > 0 ? Math.Min(window.MaximumRows, items.Count - start) : items.Count - start;
                items = items.GetRange(start, count);
            }

            // The counts are kept so that page commands posted back can be checked before the next bind.
            ViewState["CustomBinding"] = CustomBinding;
            ViewState["RecordCount"] = _dataView.DataAdapter.RecordCount;

            RecordColumnTypes(items);
            _rows.Clear();
            foreach (object dataItem in items)
            {
                GridRecord record = new GridRecord(_rows.Count);
                foreach (GridField column in _columns)
                {
                    BoundDataField bound = column as BoundDataField;
                    object value = bound == null || string.IsNullOrEmpty(bound.DataFieldName) ? null : FieldValue(dataItem, bound.DataFieldName);
                    record.AddItem(new ControlDataItem(column, value));
                }
                _rows.Add(record);
                OnInitializeRow(new RowEventArgs(record));
            }
            _behaviorEvents.OnDataBound();
            OnDataBound(EventArgs.Empty);
        }

        /// <summary>The data of DataSourceID or DataSource, filtered and sorted where the data is a table.</summary>
        private object SelectData(string sortExpression, string filterExpression)
        {
            object data = _dataSource;
            if (!string.IsNullOrEmpty(DataSourceID))
            {
                IDataSource source = FindDataSource();
                IEnumerable selected = null;
                source.GetView("").Select(DataSourceSelectArguments.Empty, result => selected = result);
                data = selected;
            }
            DataTable table = data as DataTable;
            if (table == null)
            {
                return data;
            }
            DataView view = new DataView(table);
            if (filterExpression.Length > 0)
            {
                view.RowFilter = filterExpression;
            }
            if (sortExpression.Length > 0)
            {
                List<string> parts = new List<string>();
                foreach (SortedColumnInfo info in _behaviors.Sorting.SortedColumns)
                {
                    BoundDataField bound = _columns.FromKey(info.ColumnKey) as BoundDataField;
                    string field = bound != null && !string.IsNullOrEmpty(bound.DataFieldName) ? bound.DataFieldName : info.ColumnKey;
                    parts.Add(FilteringNode.BracketColumnName(field) + (info.SortDirection == SortDirection.Descending ? " DESC" : " ASC"));
                }
                view.Sort = string.Join(", ", parts.ToArray());
            }
            return view;
        }

        private IDataSource FindDataSource()
        {
            for (Control container = NamingContainer; container != null; container = container.NamingContainer)
            {
                IDataSource found = container.FindControl(DataSourceID) as IDataSource;
                if (found != null)
                {
                    return found;
                }
            }
            throw new HttpException("The data source '" + DataSourceID + "' of grid '" + ID + "' was not found.");
        }

        private static List<object> ToList(object data)
        {
            List<object> items = new List<object>();
            IListSource listSource = data as IListSource;
            if (listSource != null)
            {
                data = listSource.GetList();
            }
            IEnumerable enumerable = data as IEnumerable;
            if (enumerable != null && !(data is string))
            {
                foreach (object item in enumerable)
                {
                    items.Add(item);
                }
            }
            return items;
        }

        private static object FieldValue(object dataItem, string field)
        {
            DataRowView rowView = dataItem as DataRowView;
            object value = rowView != null ? rowView[field] : DataBinder.GetPropertyValue(dataItem, field);
            return value ?? DBNull.Value;
        }

        private static Type FieldType(object dataItem, string field)
        {
            DataRowView rowView = dataItem as DataRowView;
            if (rowView != null)
            {
                DataColumn column = rowView.Row.Table.Columns[field];
                return column == null ? null : column.DataType;
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(dataItem).Find(field, true);
            return property == null ? null : property.PropertyType;
        }

        /// <summary>Tells the filtering behaviour the data type of each bound column.</summary>
        private void RecordColumnTypes(List<object> items)
        {
            Filtering filtering = _behaviors.Filtering;
            if (filtering == null || items.Count == 0)
            {
                return;
            }
            foreach (GridField column in _columns)
            {
                BoundDataField bound = column as BoundDataField;
                Type type = bound == null || string.IsNullOrEmpty(bound.DataFieldName) ? typeof(string) : FieldType(items[0], bound.DataFieldName);
                if (type != null)
                {
                    filtering.SetColumnType(column.Key, type);
                }
            }
        }

        #endregion

        #region Rendering

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (string.IsNullOrEmpty(CssClass))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "igg_Control");
            }
            // Pager links without a template carry their page in data-idx; a click posts "Page:n".
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "var t=event.target||event.srcElement;var i=t&&t.getAttribute&&t.getAttribute('data-idx');if(i!==null&&i!==undefined&&t.tagName=='SPAN'){" + Page.ClientScript.GetPostBackEventReference(this, "Page:") .Replace("'Page:'", "'Page:'+i") + ";}");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            RenderBehaviorContent(writer, true);

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "table table-condensed table-bordered");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            List<GridField> visible = new List<GridField>();
            foreach (GridField column in _columns)
            {
                if (!column.Hidden)
                {
                    visible.Add(column);
                }
            }
            Filtering filtering = _behaviors.Filtering;
            bool filterRow = filtering != null && filtering.RowVisible;
            writer.RenderBeginTag(HtmlTextWriterTag.Thead);
            if (ShowHeader)
            {
                RenderHeader(writer, visible);
            }
            if (filterRow)
            {
                RenderFilterRow(writer, visible, filtering);
            }
            writer.RenderEndTag();
            writer.RenderBeginTag(HtmlTextWriterTag.Tbody);
            foreach (GridRecord record in _rows)
            {
                if (record.Index % 2 == 1 && !string.IsNullOrEmpty(AltItemCssClass))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, AltItemCssClass);
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                foreach (ControlDataItem item in record.Items)
                {
                    if (item.Column.Hidden)
                    {
                        continue;
                    }
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    string text = CellText(item);
                    writer.Write(item.Column.HtmlEncode ? HttpUtility.HtmlEncode(text) : text);
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
            writer.RenderEndTag();

            RenderBehaviorContent(writer, false);
        }

        /// <summary>The text of a cell: its value, through the column's DataFormatString when it has one.</summary>
        internal static string CellText(ControlDataItem item)
        {
            object value = item.Value;
            if (value == null || value == DBNull.Value)
            {
                return "";
            }
            BoundDataField bound = item.Column as BoundDataField;
            if (bound != null && !string.IsNullOrEmpty(bound.DataFormatString))
            {
                return string.Format(CultureInfo.CurrentCulture, bound.DataFormatString, value);
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private void RenderHeader(HtmlTextWriter writer, List<GridField> visible)
        {
            Sorting sorting = _behaviors.Sorting;
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (GridField column in visible)
            {
                Unit width = column.Width.IsEmpty ? DefaultColumnWidth : column.Width;
                if (!width.IsEmpty)
                {
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Width, width.ToString(CultureInfo.InvariantCulture));
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Th);
                string caption = HttpUtility.HtmlEncode(column.Header.Text ?? column.Key);
                if (sorting != null && sorting.IsSortable(column))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, "Sort:" + column.Key));
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.Write(caption);
                    writer.RenderEndTag();
                    SortedColumnInfo sorted = sorting.SortedColumns[column.Key];
                    if (sorted != null)
                    {
                        writer.Write(sorted.SortDirection == SortDirection.Descending ? " &#9660;" : " &#9650;");
                    }
                }
                else
                {
                    writer.Write(caption);
                }
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        private void RenderFilterRow(HtmlTextWriter writer, List<GridField> visible, Filtering filtering)
        {
            string postBack = Page.ClientScript.GetPostBackEventReference(this, "Filter:");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "igg_FilterRow");
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (GridField column in visible)
            {
                filtering.RenderFilterCell(writer, column, UniqueID + IdSeparator, postBack);
            }
            writer.RenderEndTag();
        }

        /// <summary>
        /// Lets behaviours render before or after the table (the pager). Their output is written
        /// through a format step, which undoes the brace doubling a pager template gets.
        /// </summary>
        private void RenderBehaviorContent(HtmlTextWriter writer, bool before)
        {
            StringWriter buffer = new StringWriter(CultureInfo.InvariantCulture);
            HtmlTextWriter inner = new HtmlTextWriter(buffer);
            if (before)
            {
                _behaviorEvents.OnBeforeContentRender(inner);
            }
            else
            {
                _behaviorEvents.OnAfterContentRender(inner);
            }
            inner.Flush();
            string html = buffer.ToString();
            if (html.Length > 0)
            {
                writer.Write(string.Format(CultureInfo.InvariantCulture, html, new object[0]));
            }
        }

        #endregion
    }
}
