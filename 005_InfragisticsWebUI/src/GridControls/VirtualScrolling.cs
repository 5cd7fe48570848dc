using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.Xsl;
using Infragistics.Collections;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.AppStyling;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Virtual scrolling behavior.
    /// </summary>
    [LocalizedDisplayName("BHVR_VirtualScrolling")]
    [LocalizedDescription("BHVRD_VirtualScrolling")]
    public class VirtualScrolling : GridBehavior, IRecordOffsetIndex
    {
        internal const string BehaviorName = "VirtualScrolling";
        #region Local members

        /// <summary>
        /// Serialized to JSON as the "vsResponse" object sent in server-rendered callbacks.
        /// </summary>
        private class CallbackResponse
        {
            public string RowsHTML { get; set; }
        }

        #region Props
        private const string SCROLLING_MODE_PROP = "GVS0";
        private const string ROW_CACHE_FACTOR_PROP = "GVS2";
        private const string THRESHOLD_FACTOR_PROP = "GVS3";
        #endregion  //Props

        /// <summary>
        /// -1 means no scroll position has come from the server side this request; OnAction then
        /// uses the client's topRowIndex instead.
        /// </summary>
        private int _externalScrollAdjustment = -1;

        /// <summary>
        /// Holds the in-memory offset when the stored value is zero or negative, since only
        /// positive offsets are stored.
        /// </summary>
        private int _rowIndex;

        /// <summary>
        /// Index 0 is the tooltip role whose style class is written out in SaveClientProperties.
        /// </summary>
        private RoleInfo[] _roleInfos = new RoleInfo[] { new RoleInfo("VirtualScrollTooltip", -1, null, 0) };

        static internal readonly Object EventRowsRequestedID = new Object();

        // handling of the query for data source object
        private Infragistics.Web.UI.Framework.Data.DataSourceObjectView _dataView;

        // handling the grid events
        private GridBehaviorEvents.DataBindingHandler _dataBinding;
        private GridBehaviorEvents.BehaviorsLoadedHandler _behaviorsLoaded;
        private GridBehaviorEvents.ScrollTopChangedHandler _scrollTopChanged;
        private GridBehaviorEvents.ResetToDefaultHandler _resetToDefault;

        // needed to deal with paging
        private Infragistics.Web.UI.GridControls.IPaging _paging;
        private PageIndexChangingHandler _pageIndexChanging;
        private bool _resetScroll = false; // set to true on page index changed

        /// <summary>
        /// Get or Sets the scrolling mode from virtual scrolling which provides more accurate scroll bar positioning
        /// or virtual dynamic scrolling which provides uninterrupted scrolling.
        /// </summary>
        [DefaultValue(typeof(ScrollingMode), "Virtual")]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_VS_P_ScrollingMode")]
        public ScrollingMode ScrollingMode
        {
            get { return (ScrollingMode)GetValue(SCROLLING_MODE_PROP, 0); }
            set { SetValue(SCROLLING_MODE_PROP, (int)value); }
        }

        /// <summary>
        /// Gets or sets the factor of the visible area height used to size the row cache.
        /// </summary>
        [DefaultValue(3d)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_VS_P_RowCahcheFactor")]
        public double RowCacheFactor
        {
            get { return GetValue(ROW_CACHE_FACTOR_PROP, 3d); }
            set
            {
                // Clamped to at least 1 so the cache always covers at least one visible area.
                if (value < 1d)
                    value = 1d;
                // The rebind check runs before the store so it compares against the old value.
                RebindData(RowCacheFactor != value, false);
                SetValue(ROW_CACHE_FACTOR_PROP, value);
            }
        }

        /// <summary>
        /// Gets or sets the threshold factor at which more rows are requested.
        /// </summary>
        [DefaultValue(0.5)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_VS_P_ThresholdFactor")]
        public double ThresholdFactor
        {
            get { return GetValue(THRESHOLD_FACTOR_PROP, 0.5); }
            set
            {
                // Negative values are clamped to 0.
                if (value < 0d)
                    value = 0d;
                RebindData(ThresholdFactor != value, false);
                SetValue(THRESHOLD_FACTOR_PROP, value);
            }
        }

        /// <summary>
        /// Gets or sets the delay in milliseconds before data is fetched.
        /// </summary>
        [DefaultValue(500)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_VS_P_DataFetchDelay")]
        public int DataFetchDelay
        {
            // Slot 1; the property slots here must stay below PropCount (8).
            get { return GetValue(1, 500); }
            set
            {
                // Values under 200 ms are raised to 200.
                if (value < 200)
                    value = 200;
                SetValue(1, value);
            }
        }

        /// <summary>
        /// Gets or sets the css class applied to the scrolling tooltip.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_VS_P_TooltipCssClass")]
        public string TooltipCssClass
        {
            get { return GetValue(2, ""); }
            set { SetValue(2, value); }
        }

        /// <summary>
        /// Gets or sets whether the scrolling tooltip is shown.
        /// </summary>
        [DefaultValue(DefaultableBoolean.NotSet)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_VS_P_TooltipVisibility")]
        public DefaultableBoolean TooltipVisibility
        {
            get { return (DefaultableBoolean)GetValue(6, 0); }
            set { SetValue(6, (int)value); }
        }

        /// <summary>
        /// Gets or sets the average height of a row in pixels.
        /// </summary>
        [DefaultValue(20)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_VS_P_AverageRowHeight")]
        public int AverageRowHeight
        {
            get { return GetValue(5, 20); }
            set
            {
                // Floor of 10 pixels keeps the divisions by AverageRowHeight away from zero.
                if (value < 10)
                    value = 10;
                RebindData(AverageRowHeight != value, false);
                SetValue(5, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the behavior is enabled.
        /// </summary>
        public override bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                // The rebind check reads the old value, so a change of Enabled in either direction
                // triggers it.
                RebindData(base.Enabled != value, true);
                base.Enabled = value;
            }
        }

        /// <summary>
        /// when any of the properties change, we need to rebind the data source
        /// </summary>
        /// <param name="propChange"></param>
        /// <param name="enabledChanged"></param>
        private void RebindData(bool propChange, bool enabledChanged)
        {
            // A rebind is forced only when the value changed, and either Enabled itself changed or
            // the behavior is on; changes to a disabled behavior do nothing.
            WebDataGrid grid = (propChange && (enabledChanged || Enabled)) ? Grid : null;

            if (grid != null)
            {
                grid.RequireDataBinding(true);
            }
        }

        /// <summary>
        /// Index of the first row of the cache within the data source.
        /// </summary>
        private int RowCacheOffsetIndex
        {
            get
            {
                // get the value
                int index = GetValue(3, 0);

                // A stored 0 falls back to _rowIndex, which only lasts for the current request.
                return index > 0 ? index : _rowIndex;
            }
            set
            {
                // Only positive offsets are persisted; zero or negative stores 0 so the default is
                // not serialized.
                if (value > 0)
                {
                    SetValue(3, value);
                }
                else
                {
                    SetValue(3, 0);
                }

                _rowIndex = value;
            }
        }

        /// <summary>
        /// Holds the size computed on first use; a nonzero value means no MoreRows request has
        /// resized the cache yet.
        /// </summary>
        private int InitialRowCacheSize
        {
            get { return GetValue<int>(7, 0); }
            set
            {
                SetValue(7, value);
            }
        }

        private int RowCacheSize
        {
            get
            {
                int size = GetValue<int>(4, 0);

                // Zero means no size stored yet, so it is worked out from the grid's height.
                if (size == 0)
                {
                    // Integer division happens before scaling, e.g. 460 px / 20 = 23, * 3 = 69.0,
                    // +1 gives 70 rows.
                    size = (int)(GetContainerHeight() / AverageRowHeight * RowCacheFactor) + 1;
                    // Remembers the computed size so data binding and MoreRows can tell when the
                    // client has not yet set a size.
                    InitialRowCacheSize = size;
                }
                
                return size;
            }

            set
            {
                SetValue(4, value);
            }
        }

        /// <summary>
        /// Gets height of the grids container height.
        /// </summary>
        /// <returns></returns>
        private int GetContainerHeight()
        {
            Unit height = Grid.HeightOfControl;

            if (height.IsEmpty)
            {
                // Throws when no height is set, since the cache size cannot be derived from it.
                throw new NotSupportedException(
                            SR.GetString("LS_VirtualScrolling_HeightException"));
            }

            // Non-pixel heights such as percentages fall back to 500 pixels.
            int ht = (height.Type == UnitType.Pixel) ? (int)height.Value : 500;

            // Header and footer are each counted as one average row taken from the data area.
            if (Grid.ShowHeader)
                ht -= this.AverageRowHeight;
            if (Grid.ShowFooter)
                ht -= this.AverageRowHeight;

            // May be zero or negative for a short grid with header and footer; RowCacheSize then
            // still yields at least 1 row.
            return ht;
        }

        #endregion // Local members

		/// <summary>
        /// Returns the name of this behavior.
        /// </summary>
        public override string Name
        {
            get { return BehaviorName; }
        }

        private DataSourceObjectView DataView
        {
            get
            {
                // Cached after the first lookup; ResetToDefault clears it so the next access asks
                // the grid again.
                if (_dataView == null)
                {
                    // Without a grid there is nothing to cache, and null is returned without
                    // setting the field.
                    if (this.Grid == null)
                        return null;

                    _dataView = Grid.GetDataView();
                }
                return _dataView;
            }
        }

        #region Override/Implement
        /// <summary>
        /// Handle on load.
        /// </summary>
        protected override void OnLoad()
        {
            // Each handler is checked for null so repeated loads do not subscribe twice; OnUnload
            // clears them.
            if (this._dataBinding == null)
            {
                this._dataBinding = new GridBehaviorEvents.DataBindingHandler(VirtualScroll_DataBinding);
                Grid.BehaviorEvents.DataBinding += _dataBinding;
            }
            if (this._behaviorsLoaded == null)
            {
                this._behaviorsLoaded = new GridBehaviorEvents.BehaviorsLoadedHandler(VirtualScroll_BehaviorsLoaded);
                Grid.BehaviorEvents.BehaviorsLoaded += _behaviorsLoaded;
            }
            if (this._scrollTopChanged == null)
            {
                this._scrollTopChanged = new GridBehaviorEvents.ScrollTopChangedHandler(VirtualScroll_ScrollTopChanged);
                Grid.BehaviorEvents.ScrollTopChanged += _scrollTopChanged;
            }

            //Hook up the paging behavior
            if (this._paging != null && _pageIndexChanging == null)
            {
                this._pageIndexChanging = new PageIndexChangingHandler(Paging_PageIndexChanging);
                this._paging.PageIndexChanging += _pageIndexChanging;
            }
            if (this._resetToDefault == null)
            {
                this._resetToDefault = new GridBehaviorEvents.ResetToDefaultHandler(this.BehaviorEvents_ResetToDefault);
                Grid.BehaviorEvents.ResetToDefault += _resetToDefault;
            }
        }

        private void VirtualScroll_BehaviorsLoaded(Object sender, EventArgs e)
        {
            // Paging is looked up here because it may not exist until all behaviors have loaded.
            this._paging = this.OwnerCollection.GetBehaviorByInterface<IPaging>();

            if (this._paging != null && _pageIndexChanging == null)
            {
                this._pageIndexChanging = new PageIndexChangingHandler(Paging_PageIndexChanging);
                this._paging.PageIndexChanging += _pageIndexChanging;
            }
        }

        private void Paging_PageIndexChanging(Object sender, PagingEventArgs e)
        {
            // Going to another page restarts the cache at the first row, and the client is told to
            // reset its scroll through "rs".
            this.RowCacheOffsetIndex = 0;
            this._resetScroll = true;
        }

        private void VirtualScroll_DataBinding(Object sender, EventArgs e)
        {
            //bail out of not enabled
            if (!this.Enabled)
                return;

            DataSourceObject dataSource =
                this.DataView.OwnerDataSource;

            int startRowIndex = dataSource.StartRowIndex;
            // Shifts the window by the cache offset, keeping the original start so paging limits
            // can still be honoured.
            dataSource.StartRowIndex += this.RowCacheOffsetIndex;
            var initialSize = InitialRowCacheSize;
            var rowCacheSize = RowCacheSize;
            // Until MoreRows clears it, the first computed size is used even if RowCacheSize was
            // stored later.
            int cacheSize = initialSize == 0 ? rowCacheSize : initialSize;

            if (dataSource.MaximumRows > 0)
            {
                // With paging, the window is cut so it does not pass the page end, e.g. start 0,
                // max 50, offset 40, cache 30 gives 10 rows.
                if (dataSource.StartRowIndex + cacheSize > startRowIndex + dataSource.MaximumRows)
                {
                    dataSource.MaximumRows = (startRowIndex + dataSource.MaximumRows) - dataSource.StartRowIndex;
                }
                else
                {
                    dataSource.MaximumRows = cacheSize;
                }
            }
            else
            {
                // Without a limit the cache size alone sets how many rows are read.
                dataSource.MaximumRows = cacheSize;
            }

            bool isRowLayout = sender is ContainerGrid;

            // For a container grid, records are cleared only once every child grid has raised its
            // post-data event.
            if (!isRowLayout || (isRowLayout && ((ContainerGrid)sender)._childGridsCount ==
                ((ContainerGrid)sender).raisePostDataChangedEventChildCounter))
            {
                Grid.RequireRecordsClear = true;
            }
        }

        private void BehaviorEvents_ResetToDefault(Object sender, EventArgs e)
        {
            _dataView = null;
        }

        private void VirtualScroll_ScrollTopChanged(object sender, int oldValue)
        {
            _externalScrollAdjustment =
                (Grid.ScrollTop > 0)
                ? Grid.ScrollTop / AverageRowHeight - (RowCacheSize - (GetContainerHeight() / AverageRowHeight)) / 2
                : 0;
            // Negative results, near the top, are clamped to 0.
            RowCacheOffsetIndex = _externalScrollAdjustment > 0 ? _externalScrollAdjustment : 0;
            // A rebind is required only when the scroll position actually changed.
            RebindData(oldValue != Grid.ScrollTop, false);
        }

        /// <summary>
        /// Handle on unload
        /// </summary>
        protected override void OnUnload()
        {
            // Each detach clears its field so a later OnLoad can hook the events up again.
            if (this._dataBinding != null)
            {
                Grid.BehaviorEvents.DataBinding -= _dataBinding;
                _dataBinding = null;
            }
            if (this._behaviorsLoaded != null)
            {
                Grid.BehaviorEvents.BehaviorsLoaded -= _behaviorsLoaded;
                _behaviorsLoaded = null;
            }
            if (this._scrollTopChanged != null)
            {
                Grid.BehaviorEvents.ScrollTopChanged -= _scrollTopChanged;
                _scrollTopChanged = null;
            }
            if (this._paging != null && this._pageIndexChanging != null)
            {
                this._paging.PageIndexChanging -= _pageIndexChanging;
                _pageIndexChanging = null;
            }
            if (this._resetToDefault != null)
            {
                Grid.BehaviorEvents.ResetToDefault -= _resetToDefault;
                _resetToDefault = null;
            }
        }

        /// <summary>
        /// This method provides the script references to scripts needed by the behavior.
        /// </summary>
        /// <param name="scriptReferences">A generic list of <see cref="ScriptReference"/> which can be appended to by the behavior.</param>
        protected override void RegisterScripts(List<ScriptReference> scriptReferences)
        {
            //add the base scripts
            base.RegisterScripts(scriptReferences);

            scriptReferences.Add(ControlRunBot.ResolveScriptReference(
                "Infragistics.Web.UI.GridControls.WebDataGrid.js",
                "Infragistics.Web.UI.GridControls.WebDataGrid.js_obf",
                "igWebDataGridVirtualScrolling.js"));
        }

        /// <summary>
        /// Gets the number of properties supported by the behavior.
        /// </summary>
        protected override int PropCount
        {
            get
            {

                return 8;
            }
        }

        /// <summary>
        /// Called during a callback to save any properties to the client that are only relevant to the client.
        /// </summary>
        protected override void SaveClientProperties()
        {
            // save the tooltip class locally and set the property to the value of 
            // the tooltip style class 
            string tooltipCssClass = TooltipCssClass;
            // The tooltip property is swapped to the resolved style class only while the base
            // writes client properties, then set back.
            string ttCssClass = Grid.RunBot.StyleBot.GetStyleClassString(
                    GetRoleInfo(0).Index, tooltipCssClass);
            SetValue(2, ttCssClass);

            // call the base in order to save the client props of this object
            base.SaveClientProperties();

            // reset to the orginal value
            SetValue(2, tooltipCssClass);

            // write client only properties
            WriteClientOnlyProperty("vsm", (int)ScrollingMode);
            WriteClientOnlyProperty("vscf", RowCacheFactor);
            WriteClientOnlyProperty("vstf", ThresholdFactor);
            if (_resetScroll)
                WriteClientOnlyProperty("rs", "1");

            // add the record count
            int recCount = 0;

            // Paging that is a disabled GridBehavior is ignored; other IPaging implementations are
            // always used.
            if (_paging != null)
				if (!(_paging is GridBehavior) || ((GridBehavior)_paging).Enabled)
                {
                    recCount = _paging.CurrentPageSize;
                }

            // Without a usable page size the total count comes from custom binding or the data
            // adapter.
            if (recCount < 1 && DataView != null)
            {
                recCount = Grid.CustomBinding ? Grid._customBindingRecordCount : DataView.DataAdapter.GetRecordCount();
            }

            // The client uses this row count, 0 if there is no data view, along with vsIndex and
            // vsSize.
            WriteClientOnlyProperty("rc", recCount);
        }

        /// <summary>
        /// Called during a page postback when an action has been enqueued for a behavior.  
        /// </summary>
        /// <param name="actionType">The name of the action which was provided by the client.</param>
        /// <param name="id">An object which represents the id of the item which was provided by the client.</param>
        /// <param name="value">An object which represents the value which was provided by the client method Grid.EnqueueAction.</param>
        /// <param name="tag">Not currently used.</param>
        protected override void OnAction(String actionType, Object id, Object value, Object tag)
        {
            //always call the base implementation
            base.OnAction(actionType, id, value, tag);

            if (actionType == "MoreRows")
            {
                int startIndex = RowCacheOffsetIndex;
                int numberOfRows = RowCacheSize;

                // After the first request from the client, the size it sends replaces the computed
                // size.
                if (InitialRowCacheSize != 0)
                {
                    InitialRowCacheSize = 0;
                }

                // A server-side scroll position set earlier in this request wins over the client's
                // topRowIndex.
                RowCacheOffsetIndex = _externalScrollAdjustment >= 0
                                      ? _externalScrollAdjustment
                                      : DictionarySerialization.GetValue<int>(value, "topRowIndex");

                RowCacheSize = DictionarySerialization.GetValue<int>(value, "rowsRange");

                // Rebinding, full render and the server event happen only when the requested
                // window really changed.
                if (startIndex != RowCacheOffsetIndex || numberOfRows != RowCacheSize)
                {
                    // With data in view state the cached rows are stale and must be discarded
                    // before rebinding.
                    if (Grid.EnableDataViewState)
                    {
                        Grid.InvalidateDataSource();
                    }
                    Grid.NeedsBinding = true;
                    this.Grid.RequestFullAsyncRender();
                    this.OnRowsRequested(RowCacheOffsetIndex, RowCacheSize);
                }
            }
            
        }

        /// <summary>
        /// Override this method to write out additional properties as JSON properties in the response. 
        /// </summary>
        protected override void OnCallbackRender(CallbackObject callbackObject, StringBuilder responseJSONString)
        {
            //always call the base implementation
            base.OnCallbackRender(callbackObject, responseJSONString);

            CallbackResponse response = new CallbackResponse();

            // We are going to send back a table of complete rows of data for the new page.
            // to do so, we will render out the html and send this back.
            if (!Grid.EnableClientRendering)
            {
                // The buffer gives room for a large row table before it grows.
                StringBuilder builder = new StringBuilder(65536);
                StringWriter stringWriter = new StringWriter(builder);
                HtmlTextWriter writer = new HtmlTextWriter(stringWriter);
                // Lets other behaviors prepare before the rows are rendered.
                Grid.BehaviorEvents.OnRenderingContent();


                // Generate the transform
                XslCompiledTransform transform = new XslCompiledTransform();
                XmlTextReader reader = new XmlTextReader(((GridRenderer)Grid.Renderer).GenerateRecordsXsl(Grid));
                transform.Load(reader);

                // Indentation and line breaks are turned off so the rows arrive as one compact
                // HTML string.
                var xmlTransformSettings = transform.OutputSettings.Clone();
                xmlTransformSettings.Indent = false;
                xmlTransformSettings.NewLineChars = "";
                XmlReader inputData = XmlReader.Create(new StringReader(Grid.XmlRoot.CreateNavigator().OuterXml));
                XmlWriter outputData =
                    XmlWriter.Create(writer, xmlTransformSettings);
                transform.Transform(inputData, outputData); // output the transform.

                // The string is trimmed here since serialization would trim it anyway.
                response.RowsHTML = builder.ToString().Trim();  // Serialize trims the string ...

                responseJSONString.Append("\"vsResponse\":");
                responseJSONString.Append(BaseGrid.JavaScriptSerializer.Serialize(response)); // Response object to json
                responseJSONString.Append(",");
            }
            // Always sent in both rendering modes so the client knows where the returned rows
            // belong.
            responseJSONString.Append("\"vsIndex\":").Append(RowCacheOffsetIndex);
            responseJSONString.Append(",\"vsSize\":").Append(RowCacheSize);

            if (Grid.EnableClientRendering)
            {
                List<string> dataFields = new List<string>();
                List<string> templateFields = new List<string>();

                for (int i = 0; i < Grid.Fields.Count; i++)
                {
                    ControlDataField field = Grid.Fields[i];

                    // Bound fields go by data field name and template fields by key, so the JSON
                    // data covers both.
                    if (field is BoundDataField)
                        dataFields.Add(((BoundDataField)field).DataFieldName);
                    else
                        templateFields.Add(field.Key);
                }
                // Edge case:  we don't call DataView.Select in callbacks (bindings is done by the js), so DataFilter 
                // and ModelTransform events wouldn't get fired unless we do it here.  Wasteful, but necessary.  
                responseJSONString.Append(",\"vsData\":").Append(Grid.GetJSONDataSource(new StringBuilder(), dataFields, templateFields));
            }
        }

        /// <summary>
        /// Gets the number of role styles supported by this behavior.
        /// </summary>
        protected override int GetRoleCount()
        {
            return 1;
        }

        /// <summary>
        /// Gets the role info for the specified index.
        /// </summary>
        /// <param name="index">The index of the role info to return.</param>
        /// <returns>The specified <see cref="RoleInfo"/> for the provided index or <b>null</b> if an invalid index is provided.</returns>
        protected override RoleInfo GetRoleInfo(int index)
        {
            if (index < 0 || index >= GetRoleCount())
            {
                return null;
            }

            // Only reached for index 0, the single role.
            return this._roleInfos[index];
        }

        /// <summary>
        /// Defines the client-side events that can be wired up on the client-side for this behavior. 
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_ClientEvents")]
        [NotifyParentProperty(true)]
        public VirtualScrollingClientEvents VirtualScrollingClientEvents
        {
            get { return this.ClientEvents as VirtualScrollingClientEvents; }
        }

        /// <summary>
        /// Returns an instance of the client events associated with this grid. 
        /// </summary>
        protected override ClientEventsBase CreateClientEvents()
        {
            // The behavior is passed so the client events can reach the scrolling settings.
            return new VirtualScrollingClientEvents(
                this.Grid,
                this,
                this.IsTrackingViewState);
        }

        #endregion // Override/Implement

        #region Events / Methods

        /// <summary>
        /// Fires when more rows are required to be retrieved.
        /// </summary>
        [Browsable(false)]
        [LocalizedDescription("LD_WDG_E_VirtualScrollingRowsRequested")]
        public event RowsRequestedHandler RowsRequested
        {
            add
            {
                // Handlers are stored on the grid's event list under a shared static key, so all
                // instances share one slot per grid.
                Grid.GridEvents.AddHandler(EventRowsRequestedID, value);
            }
            remove
            {
                Grid.GridEvents.RemoveHandler(EventRowsRequestedID, value);
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the <see cref="RowsRequested"/> server event has a server-side event handler.
        /// </summary>
        /// <value>
        /// <b>true</b> if the server-side RowsRequested event handler exists; otherwise, <b>false</b>.
        /// </value>
        [Browsable(false)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool HasRowsRequestedHandled
        {
            get
            {
                // True when at least one handler is registered on the grid for this key.
                return Grid.GridEvents[EventRowsRequestedID] != null;
            }
        }

        /// <summary>
        /// Fires the <see cref="RowsRequested"/> event.
        /// </summary>
        /// <param name="startRowIndex">The start row index.</param>
        /// <param name="numberOfRows">The number of rows.</param>
        public void OnRowsRequested(Int32 startRowIndex, Int32 numberOfRows)
        {
            // Raised with the grid as sender; without a handler nothing happens.
            if (HasRowsRequestedHandled)
            {
                VirtualScrollingEventArgs args =
                    new VirtualScrollingEventArgs(startRowIndex, numberOfRows);

                (((RowsRequestedHandler)Grid.GridEvents[EventRowsRequestedID]))(Grid, args);
            }
        }
        #region IRecordOffsetIndex Members

        int IRecordOffsetIndex.RecordOffsetIndex
        {
            get { return this.RowCacheOffsetIndex; }
        }

        #endregion

        #endregion // Events / Methods
        #region State

        /// <summary>
        /// Loads the previously saved state of the behavior.
        /// </summary>
        /// <param name="savedState">An System.Object that represents the previously saved state of the behavior to be loaded.</param>
        protected override void LoadViewState(Object savedState)
        {
            ArrayList baseState = (ArrayList)savedState;
            base.LoadViewState(baseState[0]);
            // The offset is kept in the ViewState bag, not in the list, which only holds the base
            // state.
            if (ViewState["RowCacheOffsetIndex"] != null)
                this.RowCacheOffsetIndex = (Int32)this.ViewState["RowCacheOffsetIndex"];
        }

        /// <summary>
        /// Saves the current view state associated with this component.
        /// </summary>
        /// <returns>The <b>Object</b> representing save state.</returns>
        protected override Object SaveViewState()
        {
            // A zero offset is removed so the default does not grow view state.
            if (RowCacheOffsetIndex != 0)
                ViewState["RowCacheOffsetIndex"] = RowCacheOffsetIndex;
            else
                ViewState.Remove("RowCacheOffsetIndex");

            ArrayList state = new ArrayList();
            state.Add(base.SaveViewState());
           
            return state;
        }

        #endregion // State
    }

    #region Client Events class
    /// <summary>
    /// Client events for virtual scrolling behavior.
    /// </summary>
    public class VirtualScrollingClientEvents : BehaviorClientEventsBase
    {
        #region Local members

        #region IDs

        /// <summary>
        /// Client event ids follow the base class events; NumberOfProperties 6 is the base ones
        /// plus these three.
        /// </summary>
        private const int MoreRowsRequestingID = 3;
        private const int MoreRowsReceivedID = 4;
        private const int FormatToolTipID = 5;
        private const int NumberOfPropertiesLocal = 3;

        #endregion // IDs

        #region Props

        /// <summary>
        /// The number of client-side event properties defined on the WebDataGrid 
        /// and its constituent objects.
        /// </summary>
        protected new const int NumberOfProperties = 6;

        /// <summary>
        /// Order must match ids 3, 4 and 5 so each name maps to its property slot.
        /// </summary>
        private string[] _namesLocal = { 
            "MoreRowsRequesting", 
            "MoreRowsReceived", 
            "FormatToolTip"};

        #endregion // Props

        #region Member variables

        private VirtualScrolling _scrolling;

        #endregion // Member variables

        #endregion // Local members

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualScrollingClientEvents">
        /// VirtualScrollingClientEvents</see> class.
        /// </summary>
        public VirtualScrollingClientEvents(
            WebDataGrid owner, VirtualScrolling scrolling, bool trackViewState)
            : base(owner, trackViewState)
        {
            this.AddNames(_namesLocal);
            _scrolling = scrolling;
        }

        private VirtualScrolling Scrolling
        {
            get { return _scrolling; }
        }

        /// <summary>
        /// Called when additional rows are about to be requested using virtual scrolling.
        /// </summary>
        /// <value>
        /// A <b>string</b> that contains the method name or script to invoke.
        /// </value>
        /// <remarks>
        /// <para class="body">
        /// A <b>VirtualScrollingEventArgs</b> is passed into the function
        /// as the event object.
        /// </para>
        /// </remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_VirtualScrollingClientEvents_MoreRowsRequesting")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments(new string[] { "sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.CancelMoreRowsRequestingEventArgs" }) ]
        public String MoreRowsRequesting
        {
            get { return this.GetProperty(MoreRowsRequestingID); }
            set { this.SetProperty(MoreRowsRequestingID, value); }
        }

        /// <summary>
        /// Called when requested additional rows have been received using virtual scrolling.
        /// </summary>
        /// <value>
        /// A <b>string</b> that contains the method name or script to invoke.
        /// </value>
        /// <remarks>
        /// <para class="body">
        /// A <b>MoreRowsReceivedEventArgs</b> is passed into the function
        /// as the event object.
        /// </para>
        /// </remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_VirtualScrollingClientEvents_MoreRowsReceived")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments(new string[] { "sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.MoreRowsReceivedEventArgs" }) ]
        public String MoreRowsReceived
        {
            get { return this.GetProperty(MoreRowsReceivedID); }
            set { this.SetProperty(MoreRowsReceivedID, value); }
        }

        /// <summary>
        /// Called when mouse is over scroll bar, used to show tooltip with information about current data 
        /// scrolled into view.
        /// </summary>
        /// <value>
        /// A <b>string</b> that contains the method name or script to invoke.
        /// </value>
        /// <remarks>
        /// <para class="body">
        /// A <b>VirtualScrollingFormatToolTipEventArgs</b> is passed into the function
        /// as the event object.
        /// </para>
        /// </remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_VirtualScrollingClientEvents_FormatToolTip")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments(new string[] { "sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.VirtualScrollingFormatToolTipEventArgs" })]
        public String FormatToolTip
        {
            get { return this.GetProperty(FormatToolTipID); }
            set { this.SetProperty(FormatToolTipID, value); }
        }

        /// <summary>
        /// Determines the auto PostBack flags of the specified named client event.
        /// </summary>
        /// <param name="indexOfClientEventName">The index of the named client event.</param>
        /// <returns>The auto PostBack flags.</returns>
        protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
        {
            switch (indexOfClientEventName)
            {
                // MoreRowsRequesting always posts back asynchronously so the server can return the
                // new rows.
                case MoreRowsRequestingID:
                    return AutoPostBackFlag.Async;
            }
            return base.PostBackAction(indexOfClientEventName);
        }
    }
    #endregion // Client Events class

    #region VirtualScrollingEventArgs class

    /// <summary>
    /// Provides data for events related to <see cref="WebDataGrid"/> virtual scrolling feature.
    /// </summary>
    public class VirtualScrollingEventArgs : EventArgs
    {
        private Int32 _startRowIndex;
        private Int32 _numberOfRows;

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualScrollingEventArgs"/> class.
        /// </summary>
        /// <param name="startRowIndex">Start row index of rows that need to be retrieved.</param>
        /// <param name="numberOfRows">Number of rows that coutained in current row cache.</param>
        public VirtualScrollingEventArgs(Int32 startRowIndex, Int32 numberOfRows)
        {
            this._startRowIndex = startRowIndex;
            this._numberOfRows = numberOfRows;
        }

        /// <summary>
        /// Gets the start row index of row cache for which additional rows need to be retrieved.
        /// </summary>
        public Int32 StartRowIndex
        {
            get { return _startRowIndex; }
        }

        /// <summary>
        /// Gets the number of rows contained in the row cache for which additional rows need to be retrieved.
        /// </summary>
        public Int32 NumberOfRows
        {
            get { return _numberOfRows; }
        }
    }

    #endregion // VirtualScrollingEventArgs class
}
