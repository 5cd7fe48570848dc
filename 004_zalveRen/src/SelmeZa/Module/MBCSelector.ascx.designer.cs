namespace zalveRen.SelmeZa.Module
{
    public partial class MBCSelector
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl modalContainer;
        protected global::System.Web.UI.WebControls.Label modelLabel;
        protected global::System.Web.UI.HtmlControls.HtmlSelect modelSelectDD;
        protected global::System.Web.UI.WebControls.Label brandLabel;
        protected global::System.Web.UI.HtmlControls.HtmlSelect brandSelectDD;
        protected global::System.Web.UI.WebControls.Label categoryLabel;
        protected global::System.Web.UI.HtmlControls.HtmlSelect categorySelectDD;
    }
}
