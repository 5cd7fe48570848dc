namespace zalveRen.Core.Module
{
    public partial class SublistGrid
    {
        protected global::Infragistics.Web.UI.GridControls.WebDataGrid grdSummary;
    }
}
