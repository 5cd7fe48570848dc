/*
 * Renders a boolean field as a checkbox inside the label-and-column markup that the base
 * constructor opens, then closes the three divs that are still open.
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
    public class WebCustomBitField : WebCustomControl
    {
        public WebCustomBitField(TabField tabfield, DataTableField datafield, bool readOnlyBool)
            : base(tabfield, datafield, readOnlyBool)
        {
            
        }

        public override Control CreateControl()
        {
            CheckBox bitControl = new CheckBox();

            bitControl.ID = tabField.Field;
            bitControl.CssClass = "form-control";

            // A read-only field comes out disabled.
            bitControl.Enabled = !ReadOnly;
            
            if (data != null)
            {
                // Only text that Boolean.TryParse accepts, such as "True" or "false", sets the
                // box; anything else, including an empty or null value, leaves it unchecked.
                if (Boolean.TryParse(data.Value, out bool boolValue))
                {
                    bitControl.Checked = boolValue;
                }
            }

            // The checkbox goes in before the closing markup so that it renders inside the value
            // column.
            phTabDetail.Controls.Add(bitControl);
            
            phTabDetail.Controls.Add(new LiteralControl("</div></div></div>"));

            return phTabDetail;
        }
    }
}
