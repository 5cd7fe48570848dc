/*
 * Shows the task sublist for the job given by FKValue, along with a task entry form whose
 * drop-downs are filled on every load. The object data source passes FKValue as JobId when it
 * selects tasks, and the grid turns info columns into details links in the same way as
 * SublistGrid. A session list under "TaskJobId" holds job ids; loading this control removes the
 * current job's id from that list. Save replaces the stored tasks for the job with the ones
 * JobTasksService currently holds for it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using zalveRen.Business.Service;
using zalveRen.Business.Service.Module;
using zalveRen.Business.Service.User;
using zalveRen.Core.Common;
using zalveRen.Core.Grid;
using zalveRen.Core.Ixveren;
using Infragistics.Web.UI.GridControls;
using zalveRen.Core.Module.Request;
using zalveRen.Core.WebUser;
using zalveRen.Core.Data;
using zalveRen.Core.Domain.Tasks;
using System.Web.UI.WebControls;
using zalveRen.Business.Service.Job;

namespace zalveRen.Core.Module
{
    public partial class TasksSublistGrid : UserControl
    {
        #region Properties
        public ExplorerGrid ExplorerGrid { get; set; }
        public string FKValue { get; set; }
        public string NavigateDetailsPage { get; set; }
        public DataTable LocalData { get; set; }
        public DateTime orderDate { get; set; }
        public int PageSize { get; set; }
        #endregion
        #region Properties
        public WebDataGrid SublistDataGrid
        {
            get { return grdSummary; }
        }

        /// <summary>
        /// True when no "TaskJobId" list is in the session, which keeps the Find below from running
        /// on a null list.
        /// </summary>
        private bool isTaskJobIdNull
        {
            get { return Session["TaskJobId"] == null; }
        }

        private List<string> TaskJobId
        {
            get { return (List<string>)Session["TaskJobId"]; }
            set { Session["TaskJobId"] = value; }
        }
        #endregion

        /// <summary>
        /// Empty when there is no current session; the lookup queries and AddJobTask both receive
        /// it.
        /// </summary>
        private string userId = "";

        #region protected
        protected void Page_Load(object sender, EventArgs e)
        {
            // Sets the culture for the rest of this request on the current thread, so dates and
            // numbers format and parse as en-GB.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            SelmeZaSession userSession = SelmeZaSessionService.GetCurrentSession();
            userId = (null == userSession) ? "" : userSession.UserId;
            GridHelper.AddColumns(grdSummary, ExplorerGrid);
            // Puts the job id in a hidden field so the page can read it.
            hfJobId.Value = FKValue;

            if(!isTaskJobIdNull)
            {
                // Find returns null when the id is absent, and Remove drops only the first
                // matching entry.
                var temp = TaskJobId.Find(s => s == FKValue);
                if(!string.IsNullOrWhiteSpace(temp))
                {
                    TaskJobId.Remove(temp);
                }
            }

            PopulateData();

        }


        protected void PopulateData()
        {

            // The add panel is hidden only when the config value is exactly "true"; a missing
            // setting reads as "None" and leaves it shown.
            AddPanelTasks.Visible = CommonHelper.GetConfigSetting("FullyReadOnly", "None") != "true";
            currencyLabel.InnerText = CommonHelper.GetConfigSetting("UserCurrency", "None");


           // Each lookup is sorted by DisplayName, and a blank entry is then put first so that no
           // choice is preselected.
           DoneBy.DataSource = DropDownDataListService.GetLookupDataList(userId, ExplorerLookup.Personnel, "").OrderBy(d => d.DisplayName);
           DoneBy.DataValueField = "Id";
            DoneBy.DataTextField = "DisplayName";
            DoneBy.DataBind();
            DoneBy.Items.Insert(0, "");



            JobTaskStatusShortName.DataSource = DropDownDataListService.GetLookupDataList(userId, ExplorerLookup.JobTaskStatus, "").OrderBy(d => d.DisplayName);
            JobTaskStatusShortName.DataValueField = "Id";
           JobTaskStatusShortName.DataTextField = "DisplayName";
            JobTaskStatusShortName.DataBind();
            JobTaskStatusShortName.Items.Insert(0, "");



            JobTaskTypeShortName.DataSource = DropDownDataListService.GetLookupDataList(userId, ExplorerLookup.JobTaskType, "").OrderBy(d => d.DisplayName);
            JobTaskTypeShortName.DataValueField = "Id";
            JobTaskTypeShortName.DataTextField = "DisplayName";
            JobTaskTypeShortName.DataBind();
            JobTaskTypeShortName.Items.Insert(0, "");

        }



        /// <summary>
        /// Same link rules as SublistGrid: a row is skipped when there is no details page, no grid
        /// definition or no id, and the EmbeddedDocument flag decides between a link and plain
        /// text.
        /// </summary>
        protected void grdSummary_InitializeRow(object sender, RowEventArgs e)
        {
            if (string.IsNullOrEmpty(NavigateDetailsPage))
            {
                return;
            }

            if (ExplorerGrid == null)
            {
                return;
            }

            string id = ((ControlDataItem)(e.Row.Items[grdSummary.Columns["id"].Index])).Value.ToString();
            if (string.IsNullOrEmpty(id))
            {
                return;
            }

            foreach (GridColumn gridColumn in ExplorerGrid.GridColumns)
            {
                if (gridColumn.ColumnDataType == ColumnDataType.info)
                {
                    string val = ((ControlDataItem)(e.Row.Items[grdSummary.Columns[gridColumn.FieldName  + "hidden"].Index])).Value.ToString();
                    if (string.IsNullOrEmpty(val))
                    {
                        continue;
                    }

                    if (e.Row.Items.FindItemByKey("EmbeddedDocument") != null)
                    {
                        if (((bool)((ControlDataItem)(e.Row.Items[grdSummary.Columns["EmbeddedDocument"].Index])).Value))
                            ((ControlDataItem)(e.Row.Items.FindItemByKey(gridColumn.FieldName))).Value = "<a href=\"" + NavigateDetailsPage + "?ID=" + id + "\" target=\"_blank\">" + Server.HtmlEncode(val) + "</a>";
                        else
                            ((ControlDataItem)(e.Row.Items.FindItemByKey(gridColumn.FieldName))).Value = Server.HtmlEncode(val);

                    }
                    else
                    {
                        ((ControlDataItem)(e.Row.Items.FindItemByKey(gridColumn.FieldName))).Value = "<a href=\"" + NavigateDetailsPage + "?ID=" + id + "\" target=\"_blank\">" + Server.HtmlEncode(val) + "</a>";
                    }

                }
            }
        }

        protected void ods_TaskSelecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {

            //Pass parameters into the Datasource ObjectType 

            e.InputParameters["JobId"] = FKValue;
        }
        #endregion
        #region Public
        /// <summary>
        /// Deletes every stored task for the job first, then adds each task for FKValue from
        /// JobTasksService under userId. If that list has no tasks for the job, the job is left
        /// with none.
        /// </summary>
        public void Save()
        {
            JobService.DeleteAllJobTasks(FKValue);
            var tasks = JobTasksService.GetJobTasks().FindAll(j=> j.JobId == FKValue);
            foreach (var item in tasks)
            {
                JobService.AddJobTask(item, userId);
            }
        }
        #endregion
    }
}
