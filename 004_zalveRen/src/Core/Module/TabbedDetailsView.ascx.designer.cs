namespace zalveRen.Core.Module
{
    public partial class TabbedDetailsView
    {
        protected global::Infragistics.Web.UI.WebScriptManager WebScriptManager1;
        protected global::System.Web.UI.WebControls.HiddenField hfCurrentView;
        protected global::System.Web.UI.WebControls.HiddenField ModalSelectSiteValue;
        protected global::System.Web.UI.WebControls.HiddenField ModalSelectLocationValue;
        protected global::System.Web.UI.WebControls.HiddenField ModalSelectProviderValue;
        protected global::System.Web.UI.WebControls.HiddenField ModalSelectServiceValue;
        protected global::System.Web.UI.WebControls.HiddenField ModalSelectModelValue;
        protected global::System.Web.UI.WebControls.HiddenField ModalSelectBrandValue;
        protected global::System.Web.UI.WebControls.HiddenField ModalSelectCategoryValue;
        protected global::System.Web.UI.WebControls.Panel pnlUserFeedback;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAlert;
        protected global::System.Web.UI.WebControls.Label lblFeedback;
        protected global::System.Web.UI.WebControls.LinkButton btnSave;
        protected global::System.Web.UI.WebControls.PlaceHolder phTab;
        protected global::System.Web.UI.WebControls.PlaceHolder phTabDetail;
        protected global::System.Web.UI.WebControls.LinkButton btnSaveBottom;
    }
}
