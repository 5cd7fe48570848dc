namespace zalveRen.Core.Module
{
    public partial class SummaryGrid
    {
        protected global::System.Web.UI.WebControls.Panel pnlDateFilter;
        protected global::System.Web.UI.WebControls.Repeater rptDateRanges;
        protected global::System.Web.UI.WebControls.Panel pnlLookForLookIn;
        protected global::System.Web.UI.WebControls.PlaceHolder phLookForLookIn;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.TextBox txtLookFor;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.DropDownList ddLookIn;
        protected global::System.Web.UI.WebControls.Button btnLookFor;
        protected global::System.Web.UI.WebControls.Button btnShowAll;
        protected global::System.Web.UI.WebControls.LinkButton lnkBtnExport;
        protected global::Infragistics.Web.UI.WebScriptManager WebScriptManager1;
        protected global::Infragistics.Web.UI.GridControls.WebExcelExporter WebExcelExporter1;
        protected global::Infragistics.Web.UI.GridControls.WebDataGrid grdSummary;
    }
}
