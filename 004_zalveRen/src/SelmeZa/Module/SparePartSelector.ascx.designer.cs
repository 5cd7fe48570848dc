namespace zalveRen.SelmeZa.Module
{
    public partial class SparePartSelector
    {
        protected global::System.Web.UI.WebControls.HiddenField JobIdHF;
        protected global::System.Web.UI.WebControls.PlaceHolder SparePartsOverviewTableColumns;
    }
}
