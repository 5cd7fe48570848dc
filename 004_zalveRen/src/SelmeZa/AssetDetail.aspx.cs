/*
 * Configures the tabbed details view for a single asset row keyed by EquipmentId. Signed-in users
 * whose group lacks asset access are sent home first; anonymous visitors are not checked.
 */
using System;
using zalveRen.Business.Service.User;
using zalveRen.Core;
using zalveRen.Core.Ixveren;
using zalveRen.Core.Module;

namespace zalveRen.SelmeZa
{
    public class AssetDetail : System.Web.UI.Page
    {

        string objectId;
        protected TabbedDetailsView tdv;

        protected void Page_Load(object sender, EventArgs e)
        {
            //Grab a session if log in is available
            var session = SelmeZaSessionService.GetCurrentSession();

            if (session != null)
            {
                if (UserGroupService.GetUserGroupByUserId(session.UserId).BRINERIACanSeeAssets != true)
                {
                    Response.Redirect("Default.aspx");
                }
            }

            // Without an ID value the details view is left unconfigured; with one, it reads from
            // the configured asset object and writes to the Equipment table.
            if (CommonHelper.TryQueryString("ID", out objectId))
            {
                tdv.ObjectId = objectId;
                tdv.DataObject = CommonHelper.GetConfigSetting("AssetDbObject", "");
                tdv.ObjectPk = "EquipmentId";
                tdv.DataUpdateTable = "Equipment";
                tdv.ExplorerView = ExplorerView.Asset;
            }
        }
    }
}
