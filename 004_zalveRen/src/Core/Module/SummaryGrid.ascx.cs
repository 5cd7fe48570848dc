/*
 * Shows a paged, sortable grid of rows that SummaryService returns for DataObject, and exports the
 * same data to an Excel download. Column definitions come from ExplorerGridColumn on every load,
 * while the default sort, page size, look-in choices and date-range pickers are set only on the
 * first request. Each bind joins four filters for the service: BaseFilter, the grid's column
 * filter, a look-in/look-for filter and BETWEEN clauses from the filled date ranges. The grid
 * filter, look-in filter and sort are kept in ViewState so that a later export reuses them. A
 * custom pager control in the grid's bottom template drives the page index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using zalveRen.Business.Service;
using zalveRen.Business.Service.Filter;
using zalveRen.Business.Service.User;
using zalveRen.Core.Common;
using zalveRen.Core.Data;
using zalveRen.Core.Grid;
using zalveRen.Core.Ixveren;
using Infragistics.Documents.Excel;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.GridControls;
using Parameter = zalveRen.Core.Data.Parameter;

namespace zalveRen.Core.Module
{
    public partial class SummaryGrid : System.Web.UI.UserControl
    {
        #region Properties
        /// <summary>
        /// Grid definition that supplies the columns, the date columns for the range pickers and
        /// the info columns that become links.
        /// </summary>
        public ExplorerGrid ExplorerGridColumn { get; set; }
        /// <summary>
        /// When left at None, the look-in list and text box stay hidden and ddLookIn is never
        /// filled.
        /// </summary>
        public ExplorerView QuickFilterView { get; set; }


        public string NavigateDetailsPage { get; set; }
       
        public string DataObject { get; set; }
        public string BaseFilter { get; set; }
        public string DefaultSort { get; set; }

        /// <summary>
        /// While false, neither a bind nor an export queries the service.
        /// </summary>
        public bool LoadData { get; set; }
        public bool GridColumnFilteringOn { get; set; }
        public bool GridDateFilteringOn { get; set; }
        public int PageSize { get; set; }

        /// <summary>
        /// Write-only; it switches the grid's column filter row between visible and hidden.
        /// </summary>
        public bool ShowGridColumnFilter
        {
            set
            {
                if (value)
                {
                    grdSummary.Behaviors.Filtering.Visibility = FilteringVisibility.Visible;
                    return;
                }
                grdSummary.Behaviors.Filtering.Visibility = FilteringVisibility.Hidden;
            }
        }

        public bool ShowGridDateFilter
        {
            set { pnlDateFilter.Visible = value; }
        }

        #endregion
        #region Variables

        private global::CustomPageControl pagerControl;

        /// <summary>
        /// Filter from the last custom bind, held in ViewState so that ExportData on a later
        /// postback sees it.
        /// </summary>
        private string filterForExport
        {
            get { return (string)ViewState["filterForExport"]; }
            set { ViewState["filterForExport"] = value; }
        }
        
        /// <summary>
        /// Look-in filter text from the last custom bind, kept for the export in the same way.
        /// </summary>
        private string lookForFilterForExport
        {
            get { return (string)ViewState["lookForFilterForExport"]; }
            set { ViewState["lookForFilterForExport"] = value; }
        }

        /// <summary>
        /// Sort expression from the last custom bind, kept for the export.
        /// </summary>
        private string columnSortForExport
        {
            get { return (string)ViewState["columnSortForExport"]; }
            set { ViewState["columnSortForExport"] = value; }
        }
        #endregion
        #region Constructors
        public SummaryGrid()
        {
            // Config "GridRowCount" sets the page size, with 10 when it is absent; a page can
            // still set PageSize before Page_Load copies it to the grid.
            PageSize = CommonHelper.GetConfigSetting("GridRowCount", 10);
            QuickFilterView = ExplorerView.None;
           
        }
        #endregion
        #region Protected methods
        protected void Page_Load(object sender, EventArgs e)
        {
            // Placeholder source only; the real rows are handed over in grd_CustomDataBinding
            // through e.DataSource.
            grdSummary.DataSource = new DataTable();
            
            // Called before AddColumns so that the columns built from the definition include the
            // hyperlink setting.
            ExplorerGridColumn.SetFirstVisibleToHyperLink();
            GridHelper.AddColumns(grdSummary, ExplorerGridColumn);
            
            if (!IsPostBack)
            {
                // The default sort is added only when DefaultSort names a FieldName in the grid
                // definition.
                if (!string.IsNullOrEmpty(DefaultSort) && DefaultSortInFieldList())
                {
                    grdSummary.Behaviors.Sorting.SortedColumns.Add(grdSummary.Columns[DefaultSort], Infragistics.Web.UI.SortDirection.Ascending);
                }

                grdSummary.Behaviors.Paging.PageSize = PageSize;
                if (QuickFilterView != ExplorerView.None)
                {
                    ExplorerQFViewService QuickFilterService = new ExplorerQFViewService();
                    // Item text comes from SearchIn and item value from Criteria; a Criteria may
                    // hold a {0} slot for the typed look-for text.
                    ddLookIn.DataSource = QuickFilterService.GetExplorerQFByView(QuickFilterView);
                    ddLookIn.DataTextField = "SearchIn";
                    ddLookIn.DataValueField = "Criteria";
                    ddLookIn.DataBind();
                    phLookForLookIn.Visible = true;
                }

                // Makes one repeater row per date column; each row holds wdpFrom, wdpTo and
                // hfDateField, which the bind and the export read back.
                rptDateRanges.DataSource = ExplorerGridColumn.DateColumns;
                rptDateRanges.DataBind();
            }
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The pager lives in the grid's bottom pager template, so it is located there during
            // init and subscribed before any postback events fire.
            this.pagerControl = grdSummary.Behaviors.Paging.PagerTemplateContainerBottom.FindControl("CustomPager") as global::CustomPageControl;
            pagerControl.PageChanged += new EventHandler<global::PageChangedEventArgs>(currentPageControl_PageChanged);
        }

        private void currentPageControl_PageChanged(object sender, global::PageChangedEventArgs e)
        {
            // The event's page number is zero-based, which matches the grid's PageIndex.
            this.grdSummary.Behaviors.Paging.PageIndex = e.PageNumber;
        }

        protected void WebDataGridView_DataBound(object sender, EventArgs e)
        {
            this.pagerControl.PageList.Items.Clear();
            // The list is cleared first because SetupPageList appends items; it is then rebuilt
            // for the current page count and selection.
            this.pagerControl.SetupPageList(this.grdSummary.Behaviors.Paging.PageCount);
            this.pagerControl.SetCurrentPageNumber(this.grdSummary.Behaviors.Paging.PageIndex);
        }

        protected void lnkBtnExport_Click(object sender, EventArgs e)
        {
            ExportData();
        }

        private bool DefaultSortInFieldList()
        {
            foreach (GridColumn gridColumn in ExplorerGridColumn.GridColumns)
            {
                if (gridColumn.FieldName == DefaultSort)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs when the grid needs data and supplies only one page of rows and the total row
        /// count. It returns early and leaves binding to the grid when LoadData is false,
        /// DataObject is empty or the sender is not a WebDataGrid.
        /// </summary>
        protected void grd_CustomDataBinding(object sender, DataBindingEventArgs e)
        {
            if(LoadData == false)
            {
                return;
            }

            if (string.IsNullOrEmpty(DataObject))
            {
                return;
            }

            WebDataGrid grd = sender as WebDataGrid;
            if (grd == null)
            {
                return;
            }

            grd.ScrollTop = 0;
            // Marks the binding as handled here, with the data set into e further down.
            e.Cancel = true;

            string lookForFilter = "";
            // A criteria without {0} is a complete filter on its own, so the look-for text is
            // cleared. Otherwise the encoded text fills the slot: "Status = {0}" with "Open" gives
            // "Status = Open", and the service turns that into SQL. Empty text with a {0} criteria
            // gives no filter.
            if (!ddLookIn.SelectedValue.Contains("{0}"))
            {
                txtLookFor.Text = "";
                lookForFilter = ddLookIn.SelectedValue;
            }
            else
            {
                if (txtLookFor.Text != "")
                {
                    lookForFilter = new UserFilterService().GetLookFilterAsSql(QuickFilterView, string.Format(ddLookIn.SelectedValue, Server.HtmlEncode(txtLookFor.Text)));
                }
            }


            List<Parameter> dateRangeParameters = new List<Parameter>();
            string dateRangeFitler = "";

            foreach (RepeaterItem item in rptDateRanges.Items)
            {
                // Header, footer and separator rows hold no pickers.
                if (item.ItemType != ListItemType.Item && item.ItemType != ListItemType.AlternatingItem)
                {
                    continue;
                }

                WebDatePicker dateFrom = (WebDatePicker)item.FindControl("wdpFrom");
                WebDatePicker dateTo = (WebDatePicker)item.FindControl("wdpTo");
                HiddenField field = (HiddenField)item.FindControl("hfDateField");
                // Only ranges with both dates filled count.
                if (dateFrom.Text == "" || dateTo.Text == "")
                {
                    continue;
                }

                // The field name goes into both the filter text and the parameter names, so only
                // names made of word characters are used.
                if (!System.Text.RegularExpressions.Regex.IsMatch(field.Value ?? "", @"^\w+$"))
                {
                    continue;
                }

                if(!String.IsNullOrEmpty(dateRangeFitler))
                {
                    dateRangeFitler += " AND ";
                }

                // Two ranges on OrderDate and ShipDate give "OrderDate BETWEEN @dateFromOrderDate
                // AND @dateToOrderDate AND ShipDate BETWEEN @dateFromShipDate AND @dateToShipDate"
                // and four parameters.
                dateRangeFitler = dateRangeFitler + field.Value.ToString() + " BETWEEN @dateFrom" + field.Value.ToString() + " AND @dateTo" + field.Value.ToString();
                 
                dateRangeParameters.Add(new Parameter("@dateFrom" + field.Value.ToString(), dateFrom.Date));
                dateRangeParameters.Add(new Parameter("@dateTo" + field.Value.ToString(), dateTo.Date));

            }
 
            SummaryService rec = new SummaryService(DataObject);
            rec.ExplorerGrid = ExplorerGridColumn;
            rec.SortExpression = e.SelectArguments.SortExpression;
            rec.BaseFilter = BaseFilter;
            rec.GridFilter = e.FilterExpression;
            rec.LookInLookForFilter = lookForFilter;
            rec.LookForLookInValue = txtLookFor.Text;
            rec.DateRangeFilter = dateRangeFitler;
            rec.DateRangePatameters = dateRangeParameters;

            e.DataSource = rec.GetPagedSummaryList(grd.Behaviors.Paging.PageIndex, grd.Behaviors.Paging.PageSize); //page index is zero based.
            // The total row count lets the grid work out PageCount, which
            // WebDataGridView_DataBound then uses to fill the pager.
            e.SelectArguments.TotalRowCount = rec.GetSummaryListCount();
            // The filter, look-in filter and sort used for this page are saved for ExportData.
            filterForExport = e.FilterExpression;
            lookForFilterForExport = lookForFilter;
            columnSortForExport = e.SelectArguments.SortExpression;

        }

        /// <summary>
        /// Unlike the sublist grids, every non-empty info value here becomes a link, whether or not
        /// NavigateDetailsPage is set.
        /// </summary>
        protected void grdSummary_InitializeRow(object sender, RowEventArgs e)
        {

            string id = ((ControlDataItem)(e.Row.Items[grdSummary.Columns["id"].Index])).Value.ToString();
            if (string.IsNullOrEmpty(id))
            {
                return;
            }

            foreach (GridColumn gridColumn in ExplorerGridColumn.GridColumns)
            {
                if (gridColumn.ColumnDataType == ColumnDataType.info)
                {
                    string val = ((ControlDataItem)(e.Row.Items[grdSummary.Columns[gridColumn.FieldName  + "hidden"].Index])).Value.ToString();
                    if (string.IsNullOrEmpty(val))
                    {
                        continue;
                    }

                    ((ControlDataItem)(e.Row.Items.FindItemByKey(gridColumn.FieldName))).Value = "<a href=\"" + NavigateDetailsPage + "?ID=" + id + "\" target=\"_blank\">" + Server.HtmlEncode(val) + "</a>";
                }
            }
        }

        protected void btnLookFor_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region Public Method
        /// <summary>
        /// Builds a hidden export grid and fills it with the full result from GetSummaryData, not a
        /// single page. Grid filter, sort and look-in filter come from the last bind through
        /// ViewState. The date ranges and look-for text are read from the controls as they are now.
        /// </summary>
        public void ExportData()
        {
            if (LoadData == false)
            {
                return;
            }
            WebDataGrid grdExport = new WebDataGrid();
            // The export grid is added to this control's tree before it is bound and exported.
            this.Controls.Add(grdExport);
            grdExport.DefaultColumnWidth = grdSummary.DefaultColumnWidth;
            grdExport.StyleSetName = grdSummary.StyleSetName;
            grdExport.AutoGenerateColumns = false;

            GridHelper.AddColumnsForExport(grdExport, ExplorerGridColumn);
            
            List<Parameter> dateRangeParameters = new List<Parameter>();
            string dateRangeFitler = "";

            foreach (RepeaterItem item in rptDateRanges.Items)
            {
                if (item.ItemType != ListItemType.Item && item.ItemType != ListItemType.AlternatingItem)
                {
                    continue;
                }

                WebDatePicker dateFrom = (WebDatePicker)item.FindControl("wdpFrom");
                WebDatePicker dateTo = (WebDatePicker)item.FindControl("wdpTo");
                HiddenField field = (HiddenField)item.FindControl("hfDateField");
                if (dateFrom.Text == "" || dateTo.Text == "")
                {
                    continue;
                }

                if (!System.Text.RegularExpressions.Regex.IsMatch(field.Value ?? "", @"^\w+$"))
                {
                    continue;
                }

                if (!String.IsNullOrEmpty(dateRangeFitler))
                {
                    dateRangeFitler += " AND ";
                }

                dateRangeFitler = dateRangeFitler + field.Value.ToString() + " BETWEEN @dateFrom" + field.Value.ToString() + " AND @dateTo" + field.Value.ToString();

                dateRangeParameters.Add(new Parameter("@dateFrom" + field.Value.ToString(), dateFrom.Date));
                dateRangeParameters.Add(new Parameter("@dateTo" + field.Value.ToString(), dateTo.Date));
            }


            SummaryService rec = new SummaryService(DataObject);
            rec.ExplorerGrid = ExplorerGridColumn;
            rec.SortExpression = columnSortForExport;
            rec.BaseFilter = BaseFilter;
            rec.GridFilter = filterForExport;
            rec.LookInLookForFilter = lookForFilterForExport;
            rec.LookForLookInValue = txtLookFor.Text;
            rec.DateRangeFilter = dateRangeFitler;
            rec.DateRangePatameters = dateRangeParameters;

            DataTable dt = rec.GetSummaryData();

            // When there are more than 60000 rows, nothing is exported; an alert is written into
            // the response instead. The config message "ExcelExportMaxRowErrorMsg" is used, or a
            // default text when it is blank.
            if (dt.Rows.Count > 60000)
            {
                string excelExportMaxRowErrorMsg = CommonHelper.GetConfigSetting("ExcelExportMaxRowErrorMsg",  "");
                string message = string.IsNullOrWhiteSpace(excelExportMaxRowErrorMsg) ? "Excel export exceeds maximum row count." : excelExportMaxRowErrorMsg;

                Response.Write("<script>alert('" + message + "')</script>");
                return;
            }

            grdExport.DataSource = dt;
            grdExport.DataBind();

            WebExcelExporter1.WorkbookFormat = WorkbookFormat.Excel2007MacroEnabled;
            // The file name begins with the local time as yyyyMMddHHmmss, followed by
            // "_ExportedData".
            WebExcelExporter1.DownloadName = DateTime.Now.ToString("yyyyMMddHHmmss") + "_ExportedData";
            WebExcelExporter1.Export(grdExport); 
        }
        #endregion

        #region Protected methods
        protected void bntShowAll_Click(object sender, EventArgs e)
        {
            txtLookFor.Text = "";
            // Selects the first look-in entry; if its criteria has no {0}, it still applies as a
            // filter on the next bind.
            ddLookIn.SelectedIndex = 0;
            grdSummary.Behaviors.Filtering.ColumnFilters.Clear();
            // Applies the now empty set of column filters to the grid.
            grdSummary.Behaviors.Filtering.ApplyFilter();
        }
        #endregion

        #region Protected methods
        protected void btnApply_Click(object sender, EventArgs e)
        {

        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
            // The button's naming container is its repeater row, so only that row's pickers are
            // cleared; the range drops out of the next bind's date filter.
            RepeaterItem row = (RepeaterItem)((Button)sender).NamingContainer;
            WebDatePicker dateFrom = (WebDatePicker)row.FindControl("wdpFrom");
            WebDatePicker dateTo = (WebDatePicker)row.FindControl("wdpTo");
            dateFrom.Text = "";
            dateTo.Text = "";
        }
        #endregion

    }
}
