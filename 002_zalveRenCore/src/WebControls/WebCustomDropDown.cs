/*
 * Renders a field as an HTML select bound to a list of id and display-name pairs and places it in
 * the base layout markup. The saved value is matched against each item's text, not its value, to
 * choose the selection. For Contact fields a second, read-only text box named after the field is
 * emitted as well.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using zalveRen.Core.Common;
using zalveRen.Core.XML.SelmeZas;
using zalveRen.Core.Data;
using System.Diagnostics.CodeAnalysis;

namespace zalveRen.Core.WebControls
{
    [SuppressMessage("Microsoft.Naming", "CA1724")]
    public class WebCustomDropDown : WebCustomControl
    {
        /// <summary>
        /// Each item must expose Id and DisplayName properties, which the select binds to as its
        /// value and its text.
        /// </summary>
        public List<DropDownDataList> DataObjects { get; set; }

        public WebCustomDropDown(TabField tabfield, DataTableField datafield, bool readOnlyBool, List<DropDownDataList> listOfObjects)
            : base(tabfield, datafield, readOnlyBool)
        {
            DataObjects = new List<DropDownDataList>(listOfObjects);
            DataObjects = listOfObjects;
        }

        public override Control CreateControl()
        {
            HtmlSelect ddlControl = new HtmlSelect();

            ddlControl.ID = tabField.Field;
            ddlControl.Style.Add("width", "100%");
            ddlControl.Attributes.Add("class", "select-two-dd");

            ddlControl.DataSource = DataObjects;

            ddlControl.DataValueField = "Id";
            ddlControl.DataTextField = "DisplayName";
            ddlControl.DataBind();

            // The blank first item, with empty text and value, stands for no selection; it is also
            // what the loop below matches when the saved value is empty.
            ddlControl.Items.Insert(0, "");
            ddlControl.Value = "";

            ddlControl.SelectedIndex = -1;
            // Compares each item's display text with the saved value, so the stored value is a
            // display name and not an Id; if several items share that text the last one wins, and
            // when nothing matches the loop chooses no item.
            foreach (ListItem item in ddlControl.Items)
            {
                if (data != null)
                {
                    if (item.Text == data.Value)
                    {
                        ddlControl.Value = item.Value;
                    }
                }
            }
            // Contact fields wrap the select, a phone addon and a read-only text box in an input
            // group.
            if (tabField.DataType == "Contact")
            {
                phTabDetail.Controls.Add(new LiteralControl("<div class=\"input-group\">"));
            }
            phTabDetail.Controls.Add(ddlControl);

            if(tabField.DataType == "Contact")
            {
                phTabDetail.Controls.Add(new LiteralControl("<span class=\"input-group-addon\"><i class=\"glyphicon glyphicon-phone-alt\"></i></span>"));
                ddlControl.Attributes.Add("class", "select-two-dd form -control");
                // The tel box ID drops every Name from the field name and appends Tel, so
                // ContactName gives ContactTel.
                string telField = tabField.Field.Replace("Name", "") + "Tel";
                TextBox textBox = new TextBox();
                textBox.ID = telField;

                if (data != null)
                {
                    // The tel box shows the same value as the select; the text box encodes it when
                    // it renders.
                    textBox.Text = HttpUtility.HtmlDecode(data.Value);
                }
                textBox.CssClass = "form-control";
                textBox.ReadOnly = true;
                phTabDetail.Controls.Add(textBox);
                // Closes the input group, in addition to the three divs closed below.
                phTabDetail.Controls.Add(new LiteralControl("</div>"));
            }

            phTabDetail.Controls.Add(new LiteralControl("</div></div></div>"));

            return phTabDetail;
        }


    }
}
