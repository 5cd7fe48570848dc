namespace zalveRen.SelmeZa.Module
{
    public partial class RBMBarControl
    {
        protected global::System.Web.UI.WebControls.Label label;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl RBMBarForm;
        protected global::System.Web.UI.WebControls.TextBox RBMLikelihood;
        protected global::System.Web.UI.WebControls.TextBox RBMConsequence;
        protected global::System.Web.UI.WebControls.TextBox RBMValue;
    }
}
