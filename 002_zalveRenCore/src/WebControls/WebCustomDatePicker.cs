/*
 * Renders a date field as an Infragistics WebDatePicker inside the base layout markup and closes
 * its three open divs.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using zalveRen.Core.WebControls;
using zalveRen.Core.Data;
using zalveRen.Core.XML.SelmeZas;
using zalveRen.Core.Common;
using Infragistics.Web.UI.EditorControls;

namespace zalveRen.Core.WebControls
{
    public class WebCustomDatePicker : WebCustomControl
    {
        public WebCustomDatePicker(TabField tabfield, DataTableField datafield, bool readOnlyBool)
            : base(tabfield, datafield, readOnlyBool)
        {
            
        }

        public override Control CreateControl()
        {

            WebDatePicker datePicker = new WebDatePicker();
            datePicker.ID = tabField.Field;
            datePicker.CssClass = "form-control";
            datePicker.ReadOnly = false;
            if (data != null)
            {
                // The stored text is parsed by the current culture's rules; if it is empty, null
                // or not a date, the picker is left without a value.
                if (DateTime.TryParse(data.Value, out DateTime date))
                {
                    datePicker.Value = date;
                }
            }
            // The picker goes in before the closing tags, so it sits in the value column.
            phTabDetail.Controls.Add(datePicker);

            phTabDetail.Controls.Add(new LiteralControl("</div></div></div>"));

            return phTabDetail;
        }


    }
}
