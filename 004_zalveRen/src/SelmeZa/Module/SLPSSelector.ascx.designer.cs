namespace zalveRen.SelmeZa.Module
{
    public partial class SLPSSelector
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl modalContainer;
        protected global::System.Web.UI.WebControls.Label siteLabel;
        protected global::System.Web.UI.HtmlControls.HtmlSelect siteSelectDD;
        protected global::System.Web.UI.WebControls.Label locationLabel;
        protected global::System.Web.UI.HtmlControls.HtmlSelect locationSelectDD;
        protected global::System.Web.UI.WebControls.Label providerLabel;
        protected global::System.Web.UI.HtmlControls.HtmlSelect providerSelectDD;
        protected global::System.Web.UI.WebControls.Label serviceLabel;
        protected global::System.Web.UI.HtmlControls.HtmlSelect serviceSelectDD;
    }
}
