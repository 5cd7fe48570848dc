namespace zalveRen.SelmeZa.Module
{
    public partial class DateTimeControl
    {
        protected global::System.Web.UI.WebControls.Label label;
        protected global::System.Web.UI.WebControls.HiddenField hdnDate;
        protected global::System.Web.UI.WebControls.HiddenField hdnTime;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DateSpan;
        protected global::System.Web.UI.WebControls.TextBox datePicker;
    }
}
