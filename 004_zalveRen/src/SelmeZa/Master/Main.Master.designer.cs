namespace zalveRen.SelmeZa.Master
{
    public partial class Main
    {
        protected global::System.Web.UI.WebControls.Label lblMainHeader;
        protected global::System.Web.UI.WebControls.Panel pnlLogin;
        protected global::System.Web.UI.WebControls.TextBox txtUsername;
        protected global::System.Web.UI.WebControls.TextBox txtPassword;
        protected global::System.Web.UI.WebControls.Panel pnlLogout;
        protected global::System.Web.UI.WebControls.Label lblUserName;
    }
}
