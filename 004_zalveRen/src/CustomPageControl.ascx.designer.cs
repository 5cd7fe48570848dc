public partial class CustomPageControl
{
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton2;
    protected global::System.Web.UI.WebControls.Label CurrentPage;
    protected global::System.Web.UI.WebControls.DropDownList PagerPageList;
    protected global::System.Web.UI.WebControls.Label PageText;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton3;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton4;
}
