/*
 * Configures the tabbed details view for one job keyed by JobId. It applies the same access rules
 * as the job list: anonymous visitors are turned away when HideJobsPages is "true", and signed-in
 * users are turned away when their group cannot see jobs.
 */
using System;
using zalveRen.Business.Service.User;
using zalveRen.Core;
using zalveRen.Core.Ixveren;
using zalveRen.Core.Module;

namespace zalveRen.SelmeZa
{
    public class JobDetail : System.Web.UI.Page
    {

        string objectId;
        string foreignId;
        protected TabbedDetailsView tdv;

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

            if (CommonHelper.TryQueryString("ID", out objectId))
            {
                tdv.ObjectId = objectId;

                //Optional query param for equipment id (specific to JOB explorer view only
                if (CommonHelper.TryQueryString("EquipmentId", out foreignId))
                {
                    tdv.ForeignId = foreignId;
                }

                tdv.DataObject = CommonHelper.GetConfigSetting("JobDbObject", "");
                tdv.ObjectPk = "JobId";
                tdv.ExplorerView = ExplorerView.Job;
                // Job is the table that updates go to, while reads use the configured JobDbObject.
                tdv.DataUpdateTable = "Job";
            }
        }
    }
}
