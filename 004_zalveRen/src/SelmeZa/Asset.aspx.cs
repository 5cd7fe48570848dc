/*
 * Shows the asset summary list, choosing its columns and base filter by whether a login session
 * exists. Anonymous visitors get the configured default columns and the anonymous filter.
 * Signed-in users are first checked against their user group's asset permission, then get the grid
 * and filter saved in their session. Settings shared by both cases, such as the detail page and
 * the data object, are applied after either branch.
 */
using System;
using System.Configuration;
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
    public class Asset : System.Web.UI.Page
    {
        protected Panel pnlUserFeedback;
        protected HtmlGenericControl divAlert;
        protected Label lblFeedback;
        protected SummaryGrid sg;

        protected void Page_Load(object sender, EventArgs e)
        {


            //Grab a session if log in is available
            var session = SelmeZaSessionService.GetCurrentSession();

            if (session == null)
            {
                sg.ExplorerGridColumn = new ExplorerGrid(ConfigurationManager.AppSettings["DefaultAssetSummaryColumns"], ExplorerView.Asset);
                sg.BaseFilter = UserFilterService.GetAnnonymousLoginSql(ExplorerView.Asset);

                // Anonymous data loading is switched on only when an anonymous filter exists; with
                // an empty filter LoadData keeps whatever value it already had.
                if (!string.IsNullOrEmpty(sg.BaseFilter))
                {
                    sg.LoadData = true;
                }
            }
            else
            {
                if (UserGroupService.GetUserGroupByUserId(session.UserId).BRINERIACanSeeAssets == false)
                {
                    // Redirect with a single argument ends the response, so the grid setup below
                    // never runs for a user group without asset access.
                    Response.Redirect("Default.aspx");
                }

                sg.ExplorerGridColumn = session?.AssetExplorerGrid ??
                                        new ExplorerGrid(ConfigurationManager.AppSettings["DefaultAssetSummaryColumns"], ExplorerView.Asset);
                sg.BaseFilter = session.AssetBaseFilter;
                sg.LoadData = true;
            }

            sg.NavigateDetailsPage = "AssetDetail.aspx";
            sg.DataObject = CommonHelper.GetConfigSetting("AssetDbObject", "");
            sg.QuickFilterView = ExplorerView.Asset;

            var feedback = (Request.QueryString["Msg"]);
            var format = (Request.QueryString["Format"]);

            if (!string.IsNullOrEmpty(feedback))
            {
                pnlUserFeedback.Visible = true;
                divAlert.Attributes["class"] = format;
                lblFeedback.Text = Server.HtmlEncode(feedback);
            }
        }
    }
}
