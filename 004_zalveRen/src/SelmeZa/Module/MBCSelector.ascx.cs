/*
 * Model, brand and category selector inside a modal: SetupSelector either hides the modal when
 * IsModalBuilt is set or loads it, and loading fills three drop-downs whose lookup lists come from
 * the custom control mapped to each tab's field. LoadModalData sets the session user and service
 * fields that LoadDropDown reads, so it must run before any LoadDropDown call.
 */
using zalveRen.Business.Service;
using zalveRen.Business.Service.Explorer;
using zalveRen.Business.Service.User;
using zalveRen.Core.Common;
using zalveRen.Core.WebUser;
using zalveRen.Core.XML.SelmeZas;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace zalveRen.SelmeZa.Module
{
    public partial class MBCSelector : System.Web.UI.UserControl
    {
        public TabField ModelTab { get; set; }
        public TabField BrandTab { get; set; }
        public TabField CategoryTab { get; set; }
        public Core.Ixveren.ExplorerView explorerView { set; get; }

        public DetailPageDataItem ModelDataItem { get; set; }
        public DetailPageDataItem BrandDataItem { get; set; }
        public DetailPageDataItem CategoryDataItem { get; set; }

        /// <summary>
        /// Shared state set by LoadModalData and used by LoadDropDown.
        /// </summary>
        SelmeZaSession session;
        CustomControlService customControlService;
        string userID;

        public bool IsModalBuilt { get; set; }

        public void SetupSelector()
        {
            if (this.IsModalBuilt)
            {
                // A built modal is not rendered, and nothing is reloaded.
                modalContainer.Visible = false;
                modalContainer.Disabled = false;
                return;
            }
            LoadModalData();
        }

        public void LoadModalData()
        {
            // Each label falls back to fixed text when the tab gives no label.
            modelLabel.Text = ModelTab?.Label ?? "Model:";
            brandLabel.Text = BrandTab?.Label ?? "Brand:";
            categoryLabel.Text = CategoryTab?.Label ?? "Category:";

            session = SelmeZaSessionService.GetCurrentSession();
            customControlService = new CustomControlService();
            // Without a session the lookups run with an empty user id.
            userID = session?.UserId ?? "";

            LoadDropDown(modelSelectDD, this.ModelTab.Field, this.ModelDataItem);
            LoadDropDown(brandSelectDD, this.BrandTab.Field, this.BrandDataItem);
            LoadDropDown(categorySelectDD, this.CategoryTab.Field, this.CategoryDataItem);
        }

        public void LoadDropDown(HtmlSelect dropdown, string field, DetailPageDataItem data)
        {
            // The field is looked up against the Asset view; a control without a lookup id gives
            // an empty list, so only the blank entry appears.
            var control = customControlService.GetCustomControlByMapping(field, Core.Ixveren.ExplorerView.Asset);
            List<DropDownDataList> lookupItems = new List<DropDownDataList>();
            if (control.ExplorerLookupId != null)
            {
                lookupItems = DropDownDataListService.GetLookupDataList(userID, (Core.Ixveren.ExplorerLookup)control.ExplorerLookupId, "");
            }

            dropdown.Style.Add("width", "100%");
            dropdown.Attributes.Add("class", "select-two-dd");
            dropdown.DataSource = lookupItems.OrderBy(l => l.DisplayName);
            dropdown.DataValueField = "Id";
            dropdown.DataTextField = "DisplayName";
            dropdown.DataBind();
            dropdown.Items.Insert(0, "");

            // Clearing first means that no stored value, or one with no matching text, leaves
            // nothing chosen; with duplicate names the last match wins.
            dropdown.Value = "";
            dropdown.SelectedIndex = -1;

            foreach (var listItem in dropdown.Items.Cast<ListItem>())
            {
                if (data != null && listItem.Text == data.Value)
                {
                    dropdown.Value = listItem.Value;
                }
            }
        }
    }
}
