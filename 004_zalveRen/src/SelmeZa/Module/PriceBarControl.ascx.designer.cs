namespace zalveRen.SelmeZa.Module
{
    public partial class PriceBarControl
    {
        protected global::System.Web.UI.WebControls.Label label;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl priceBarForm;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl currencyLabel;
        protected global::System.Web.UI.WebControls.TextBox priceInput;
        protected global::System.Web.UI.WebControls.TextBox vatInput;
        protected global::System.Web.UI.WebControls.Panel VATSpan;
        protected global::System.Web.UI.WebControls.TextBox overallOutput;
    }
}
