namespace zalveRen.SelmeZa.Module
{
    public partial class ContactsControl
    {
        protected global::System.Web.UI.WebControls.HiddenField hfTelID;
        protected global::System.Web.UI.WebControls.HiddenField hfLookupVal;
        protected global::System.Web.UI.WebControls.Label lblContact;
        protected global::System.Web.UI.HtmlControls.HtmlSelect ContactDD;
        protected global::System.Web.UI.WebControls.TextBox ContactTelephoneInput;
    }
}
