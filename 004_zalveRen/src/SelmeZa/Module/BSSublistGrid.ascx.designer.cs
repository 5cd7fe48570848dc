namespace zalveRen.SelmeZa.Module
{
    public partial class BSSublistGrid
    {
        protected global::System.Web.UI.WebControls.HiddenField TableId;
        protected global::System.Web.UI.WebControls.HiddenField TableDataHF;
        protected global::System.Web.UI.WebControls.HiddenField NoResultsTextHF;
        protected global::System.Web.UI.WebControls.HiddenField DetailsPageHF;
        protected global::System.Web.UI.WebControls.PlaceHolder BSTableColumns;
    }
}
