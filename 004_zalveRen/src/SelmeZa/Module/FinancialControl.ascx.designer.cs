namespace zalveRen.SelmeZa.Module
{
    public partial class FinancialControl
    {
        protected global::System.Web.UI.WebControls.Label lblTechnicianHours;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div4;
        protected global::System.Web.UI.WebControls.TextBox TechnicianHours;
        protected global::System.Web.UI.WebControls.Label lblTechnicianRate;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl priceBarForm;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl currencyLabel;
        protected global::System.Web.UI.WebControls.TextBox TechnicianRate;
        protected global::System.Web.UI.WebControls.TextBox TechnicianRateVAT;
        protected global::System.Web.UI.WebControls.Panel VATSpan;
        protected global::System.Web.UI.WebControls.TextBox TechnicianRateOutput;
        protected global::System.Web.UI.WebControls.Label lblTechnicianCost;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div3;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl currencyLabel1;
        protected global::System.Web.UI.WebControls.TextBox TechnicianCost;
    }
}
