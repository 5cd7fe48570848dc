/*
 * Shows the job summary list after an access check. Anonymous visitors are sent home when
 * HideJobsPages is "true"; signed-in users are sent home when their group's BRINERIACanSeeJobs is
 * false. The grid columns and base filter then come either from configuration and the anonymous
 * filter or from the session. Shared settings for the detail page and the data object follow.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using zalveRen.Business.Service.Filter;
using zalveRen.Business.Service.User;
using zalveRen.Core;
using zalveRen.Core.Grid;
using zalveRen.Core.Ixveren;
using zalveRen.Core.Module;
using zalveRen.Core.WebUser;

namespace zalveRen.SelmeZa
{
    public class Job : System.Web.UI.Page
    {
        protected Panel pnlUserFeedback;
        protected HtmlGenericControl divAlert;
        protected Label lblFeedback;
        protected SummaryGrid sg;

        protected void Page_Load(object sender, EventArgs e)
        {
            //Grab a session if log in is available
            var session = SelmeZaSessionService.GetCurrentSession();

            UserService userService = new UserService();

            if (session == null)
            {
                if (string.Equals(CommonHelper.GetConfigSetting("HideJobsPages", "false"), "true",
                    StringComparison.OrdinalIgnoreCase))
                {
                    // Redirect ends the response here, so the grid setup below is never reached.
                    Response.Redirect("Default.aspx");
                }
            }
            else
            {
                if (UserGroupService.GetUserGroupByUserId(session.UserId).BRINERIACanSeeJobs == false)
                {
                    Response.Redirect("Default.aspx");
                }
            }

            if (session == null)
            {
                sg.ExplorerGridColumn = new ExplorerGrid(CommonHelper.GetConfigSetting("DefaultJobSummaryColumns", ""),
                                                         ExplorerView.Job);
                sg.BaseFilter = UserFilterService.GetAnnonymousLoginSql(ExplorerView.Job);

                // As on the asset page, anonymous data loading depends on a non-empty anonymous
                // filter.
                if (!string.IsNullOrEmpty(sg.BaseFilter))
                {
                    sg.LoadData = true;
                }

            }
            else
            {
                // A session without a saved job grid falls back to the configured default job
                // columns, the same ones anonymous visitors see.
                sg.ExplorerGridColumn = session.JobExplorerGrid ??
                                        new ExplorerGrid(CommonHelper.GetConfigSetting("DefaultJobSummaryColumns", ""),
                                                         ExplorerView.Job);
                sg.BaseFilter = session.JobBaseFilter;
                sg.LoadData = true;
            }

            sg.NavigateDetailsPage = "JobDetail.aspx";
            sg.DataObject = CommonHelper.GetConfigSetting("JobDbObject", "");
            sg.QuickFilterView = ExplorerView.Job;
            sg.ShowGridColumnFilter = CommonHelper.GetConfigSetting("JobDbObject", true);

            var feedback = Request.QueryString["Msg"];
            var format = (Request.QueryString["Format"]);

            // The message is HTML-encoded before display, and the Format value is copied into the
            // alert's class attribute to choose its style.
            if (!string.IsNullOrEmpty(feedback))
            {
                pnlUserFeedback.Visible = true;
                divAlert.Attributes["class"] = format;
                lblFeedback.Text = Server.HtmlEncode(feedback);
            }


        }
    }
}
