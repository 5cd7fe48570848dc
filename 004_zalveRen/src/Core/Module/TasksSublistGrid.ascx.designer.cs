namespace zalveRen.Core.Module
{
    public partial class TasksSublistGrid
    {
        protected global::System.Web.UI.WebControls.HiddenField hfJobId;
        protected global::System.Web.UI.WebControls.HiddenField hfTaskNoLength;
        protected global::System.Web.UI.WebControls.HiddenField hfDoneByLength;
        protected global::System.Web.UI.WebControls.HiddenField hfTaskStatusLength;
        protected global::System.Web.UI.WebControls.HiddenField hfTaskTypeLength;
        protected global::System.Web.UI.WebControls.HiddenField hfTaskId;
        protected global::System.Web.UI.WebControls.Panel AddPanelTasks;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label lblJobTaskNo;
        protected global::System.Web.UI.WebControls.TextBox JobTaskNo;
        protected global::System.Web.UI.WebControls.Label lblDescription;
        protected global::System.Web.UI.WebControls.TextBox Description;
        protected global::System.Web.UI.WebControls.Label lblDoneBy;
        protected global::System.Web.UI.HtmlControls.HtmlSelect DoneBy;
        protected global::System.Web.UI.WebControls.Label lblHours;
        protected global::System.Web.UI.WebControls.TextBox Hours;
        protected global::System.Web.UI.WebControls.Label lblTaskStartDate;
        protected global::System.Web.UI.WebControls.TextBox TaskStartDate;
        protected global::System.Web.UI.WebControls.Label lblTaskEndDate;
        protected global::System.Web.UI.WebControls.TextBox TaskEndDate;
        protected global::System.Web.UI.WebControls.Label lblJobTaskStatusShortName;
        protected global::System.Web.UI.HtmlControls.HtmlSelect JobTaskStatusShortName;
        protected global::System.Web.UI.WebControls.Label lblJobTaskTypeShortName;
        protected global::System.Web.UI.HtmlControls.HtmlSelect JobTaskTypeShortName;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl currencyLabel;
        protected global::System.Web.UI.WebControls.TextBox HourlyRate;
        protected global::System.Web.UI.WebControls.TextBox HourlyRateVAT;
        protected global::System.Web.UI.WebControls.TextBox HourlyRateOverall;
        protected global::System.Web.UI.WebControls.Label lblTravelHours;
        protected global::System.Web.UI.WebControls.TextBox TravelHours;
        protected global::System.Web.UI.WebControls.Label lblMileage;
        protected global::System.Web.UI.WebControls.TextBox Mileage;
        protected global::System.Web.UI.WebControls.Label lblBillable;
        protected global::System.Web.UI.WebControls.CheckBox Billable;
        protected global::System.Web.UI.HtmlControls.HtmlButton DeleteButton;
        protected global::System.Web.UI.HtmlControls.HtmlButton AddEditButton;
        protected global::Infragistics.Web.UI.GridControls.WebDataGrid grdSummary;
        protected global::System.Web.UI.WebControls.ObjectDataSource odsTask;
    }
}
