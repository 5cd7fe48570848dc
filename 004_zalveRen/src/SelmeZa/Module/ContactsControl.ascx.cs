/*
 * User control pairing a contact drop-down with a telephone box: on each load it fills the list
 * from the lookup service for LookupId, preselects the stored contact, shows the stored telephone
 * and publishes both inputs through properties for the host page.
 */
using zalveRen.Business.Service;
using zalveRen.Core.Common;
using zalveRen.Core.Ixveren;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace zalveRen.SelmeZa.Module
{
    public partial class ContactsControl : System.Web.UI.UserControl
    {
        public string Label { set; get; }
        public DetailPageDataItem Contact { get; set; }
        public DetailPageDataItem ContactTel { get; set; }
        public string userId { set; get; }

        public TextBox TelephoneNumber { get; set; }
        public HtmlSelect ContactDropDown { get; set; }
        public int? LookupId { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            lblContact.Text = Label;

            ContactDD.ID = this.ID;
            // The telephone box id is the control id with "Name" removed plus "Tel", e.g.
            // EngineerName gives EngineerTel; the hidden field hands it to script.
            ContactTelephoneInput.ID = this.ID.Replace("Name","") + "Tel";
            hfTelID.Value = ContactTelephoneInput.ID;

            TelephoneNumber = ContactTelephoneInput;
            ContactDropDown = ContactDD;
            hfLookupVal.Value = LookupId.ToString();

            // LookupId must hold a value here; the list is sorted by display name.
            ContactDD.DataSource = DropDownDataListService.GetLookupDataList(userId, (ExplorerLookup)LookupId.Value, "").OrderBy(d => d.DisplayName);
            ContactDD.DataValueField = "Id";
            ContactDD.DataTextField = "DisplayName";
            ContactDD.DataBind();
            // A blank first entry stays selected when no contact is stored.
            ContactDD.Items.Insert(0, "");

            // Matching is on display text, not id, and with duplicate names the last match stays
            // selected.
            foreach (var listItem in ContactDD.Items.Cast<ListItem>())
            {
                if (Contact != null && listItem.Text == Contact.Value)
                {
                    ContactDD.Value = listItem.Value;
                }
            }

            if (ContactTel != null)
            {
                ContactTelephoneInput.Text = ContactTel.Value;
            }
            
        }
    }
}
