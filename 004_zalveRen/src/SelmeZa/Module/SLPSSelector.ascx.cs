/*
 * User control that fills four dropdowns for site, location, provider and service from lookup
 * data. A caller sets the tab fields and data items, then calls SetupSelector. If IsModalBuilt is
 * already true, SetupSelector only hides the modal container. Otherwise LoadModalData sets the
 * labels, reads the current session and loads each dropdown. LoadDropDown maps a field to a custom
 * control for the Asset explorer view and fetches that control's lookup list for the current user.
 * It binds the list sorted by display name behind a blank first entry, then selects the item whose
 * text equals the data item's value.
 */
using zalveRen.Business.Service;
using zalveRen.Business.Service.Explorer;
using zalveRen.Business.Service.User;
using zalveRen.Core;
using zalveRen.Core.Common;
using zalveRen.Core.Ixveren;
using zalveRen.Core.WebUser;
using zalveRen.Core.XML.SelmeZas;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace zalveRen.SelmeZa.Module
{
    public partial class SLPSSelector : System.Web.UI.UserControl
    {
        #region Fields


        /// <summary>
        /// These three fields are set in LoadModalData and read by LoadDropDown, so LoadDropDown
        /// depends on LoadModalData having run first.
        /// </summary>
        private SelmeZaSession session;
        private CustomControlService customControlService;
        private string userID;
        #endregion Fields

        #region Properties
        public TabField SiteTab { get; set; }
        public TabField LocationTab { get; set; }
        public TabField ProviderTab { get; set; }
        public TabField ServiceTab { get; set; }
        public ExplorerView explorerView { get; set; }
        public DetailPageDataItem SiteDataItem { get; set; }
        public DetailPageDataItem LocationDataItem { get; set; }
        public DetailPageDataItem ProviderDataItem { get; set; }
        public DetailPageDataItem ServiceDataItem { get; set; }
        public string Parent { get; set; }
        public bool IsModalBuilt { get; set; }
        #endregion Properties

        #region Protected Methods

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #endregion Protected Methods

        #region Public Methods
        public void SetupSelector()
        {
            if (IsModalBuilt)
            {
                this.modalContainer.Visible = false;
                this.modalContainer.Disabled = false;
            }
            else
            {
                LoadModalData();
            }
        }
        public void LoadModalData()
        {
            // A null tab gives the default label text instead of the tab's label.
            siteLabel.Text = SiteTab?.Label ?? "Site:";
            locationLabel.Text = LocationTab?.Label ?? "Location:";
            providerLabel.Text = ProviderTab?.Label ?? "Provider:";
            serviceLabel.Text = ServiceTab?.Label ?? "Service:";
            session = SelmeZaSessionService.GetCurrentSession();

            this.customControlService = new CustomControlService();
            // With no session, the user id passed to the lookup is an empty string.
            this.userID = session?.UserId ?? string.Empty;

            LoadDropDown(this.siteSelectDD, this.SiteTab.Field, this.SiteDataItem);
            LoadDropDown(this.locationSelectDD, this.LocationTab.Field, this.LocationDataItem);
            LoadDropDown(this.providerSelectDD, this.ProviderTab.Field, this.ProviderDataItem);
            LoadDropDown(this.serviceSelectDD, this.ServiceTab.Field, this.ServiceDataItem);
        }
        public void LoadDropDown(HtmlSelect dropdown, string field, DetailPageDataItem data)
        {
            // Create the data source
            CustomControl control = this.customControlService.GetCustomControlByMapping(field, ExplorerView.Asset);
            List<DropDownDataList> list = new List<DropDownDataList>();
            // Without a lookup id the list stays empty, and the dropdown ends up holding only the
            // blank entry.
            if (control.ExplorerLookupId.HasValue)
            {
                list = DropDownDataListService.GetLookupDataList(this.userID, (ExplorerLookup)control.ExplorerLookupId.Value, "", "Active", "Dummy", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
            }

            dropdown.Style.Add("width", "100%");
            dropdown.Attributes.Add("class", "select-two-dd");
            // Items are ordered by DisplayName ascending before binding.
            dropdown.DataSource = list.OrderBy(l => l.DisplayName);
            dropdown.DataValueField = "Id";
            dropdown.DataTextField = "DisplayName";
            // DataBind replaces the items, so the blank entry is inserted after it, in first
            // place before the bound items.
            dropdown.DataBind();
            dropdown.Items.Insert(0, "");
            // Clearing the value and index leaves the blank entry as the selection when no item
            // matches below.
            dropdown.Value = "";
            dropdown.SelectedIndex = -1;
            // Each match overwrites the value, so when several items share the text, the last one
            // wins. Example: data.Value "Ward A" matching an item with text "Ward A" sets the
            // dropdown value to that item's Id. When data is null, the blank entry stays selected.
            foreach (ListItem item in dropdown.Items)
            {
                if (data != null)
                {
                    if (item.Text == data.Value)
                    {
                        dropdown.Value = item.Value;
                    }
                }

            }
        }
        #endregion Public Methods
    }
}
