/*
 * Builds the markup for one labelled field on a detail page, and is the text box default that the
 * checkbox, date picker and drop-down fields override. The constructor opens an outer column div
 * and a row div, adds the label in its own closed column, then opens a value column div;
 * CreateControl adds the editor and closes those three divs, so both must run, in that order, on
 * the same instance. The value shown comes from the data property, which the constructor does not
 * set, so it has to be assigned before CreateControl is called.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using zalveRen.Core.Data;
using zalveRen.Core.Common;
using zalveRen.Core.XML.SelmeZas;
using System.Diagnostics.CodeAnalysis;
using System.Web;

namespace zalveRen.Core.WebControls
{
    public class WebCustomControl
    {
        
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        public TabField tabField { get; set; }

        public DataTableField dataField { get; set; }
        public DetailPageDataItem data { get; set; }
        public bool ReadOnly { get; set; }

        public TextBox textBox { get; set; }

        /// <summary>
        /// Shared with subclasses, which append their own editor to it and return it whole from
        /// CreateControl.
        /// </summary>
        protected PlaceHolder phTabDetail = new PlaceHolder();

        public WebCustomControl(TabField tabfield, DataTableField datafield, bool readOnlyBool)
        {
            textBox = new TextBox();
            tabField = tabfield;
            dataField = datafield;
            ReadOnly = readOnlyBool;

            // Contact fields take the full row width (col-sm-12 instead of col-sm-6) and, further
            // down, a wider value column (col-sm-9 instead of col-sm-8).
            if (tabfield.DataType == "Contact")
            {
                phTabDetail.Controls.Add(new LiteralControl("<div class=\"col-sm-12 voffset2\">"));
            }
            else
            {
                phTabDetail.Controls.Add(new LiteralControl("<div class=\"col-sm-6 voffset2\">"));
            }

            phTabDetail.Controls.Add(new LiteralControl("<div class=\"row\"> "));
            phTabDetail.Controls.Add(new LiteralControl("<div class=\"col-sm-3 smaller lblpad\"> "));

            Label label = new Label();
            label.Text = tabField.Label;
            // The label ID is the field name prefixed with lbl, so field Status gives lblStatus,
            // while the editor itself uses the bare field name.
            label.ID = "lbl" + tabField.Field;
            label.CssClass = "control-label";
            phTabDetail.Controls.Add(label);

            phTabDetail.Controls.Add(new LiteralControl("</div>"));
            if(tabfield.DataType == "Contact")
            {
                phTabDetail.Controls.Add(new LiteralControl("<div class=\"col-sm-9\">"));
            } else
            {
                phTabDetail.Controls.Add(new LiteralControl("<div class=\"col-sm-8\">"));

            }


        }

        public virtual Control CreateControl()
        {
            textBox.ID = tabField.Field;
            textBox.CssClass = "form-control";
            //combine readonly from field information and readonly if coming from a history view
            if (!ReadOnly && !tabField .ReadOnly)
            {
                textBox.ReadOnly = false;
            }
            else
            {
                textBox.ReadOnly = true;
            }

            if(dataField != null)
            {
                // Long text columns of type ntext get a multi-line box 100 pixels high; every
                // other type keeps a single line.
                if(dataField.DataType == "ntext")
                {
                    textBox.TextMode = TextBoxMode.MultiLine;
                    textBox.Height = Unit.Pixel(100);
                }
            }

            DetailPageDataItem display = data;
            if (display != null)
            {
                if (data != null)
                {
                    if(dataField != null)
                    {
                        // Only datetime and smalldatetime columns are formatted as dates; other
                        // types, or a missing column description, show the decoded raw text.
                        if (dataField.DataType == "datetime" || dataField.DataType == "smalldatetime")
                        {
                            DateTime date;
                            if (DateTime.TryParse(display.Value, out date))
                            {
                                if (tabField.Format == null)
                                {
                                    textBox.Text = String.Format("{0:dd/MM/yyyy}", date);
                                }
                                else
                                {
                                    // The layout's Format is placed inside a composite format
                                    // string, so Format yyyy-MM becomes {0:yyyy-MM}.
                                    textBox.Text = String.Format("{0:" + tabField.Format + "}", date);
                                }
                                // A value that parses as a date always ends up read-only here,
                                // even when the field would otherwise be editable.
                                textBox.ReadOnly = true;
                            }
                            else
                                textBox.Text = HttpUtility.HtmlDecode(display.Value);
                        }
                        else
                            textBox.Text = HttpUtility.HtmlDecode(display.Value);
                    }
                    else
                    {
                        // Stored values may hold HTML entities; every branch decodes them, and the
                        // text box encodes the text once when it renders.
                        textBox.Text = HttpUtility.HtmlDecode(display.Value);
                    }
                }
            }

            phTabDetail.Controls.Add(textBox);

            phTabDetail.Controls.Add(new LiteralControl("</div></div></div>"));

            return phTabDetail;
        }


    }
}
