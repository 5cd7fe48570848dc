/*
 * Landing page that hides the jobs panel when the HideJobsPages setting is "true".
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using zalveRen.Business.Service.User;
using zalveRen.Core;

namespace zalveRen.SelmeZa
{
    public class Default : Page
    {
        protected Panel pnlUserFeedback;
        protected HtmlGenericControl divAlert;
        protected Label lblFeedback;
        protected Panel pnlAsset;
        protected Panel pnlJob;

        protected void Page_Load(object sender, EventArgs e)
        {
            //Grab a session if log in is available
            var session = SelmeZaSessionService.GetCurrentSession();

            // The comparison ignores case, so "True" or "TRUE" also hide the panel; a missing
            // setting falls back to "false" and leaves the panel visible.
            if (string.Equals(CommonHelper.GetConfigSetting("HideJobsPages", "false"), "true",
                   StringComparison.OrdinalIgnoreCase))
            {
                pnlJob.Visible = false;
            }

        }

    }
}
