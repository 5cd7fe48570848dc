// Stand-in for the Infragistics ASP.NET control library, written from its callers (002, 004):
// the date picker, a text input holding a dd/MM/yyyy date that posts its text back.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.EditorControls
{
    public class WebDatePicker : WebControl, IPostBackDataHandler
    {
        private const string DateFormat = "dd/MM/yyyy";

        /// <summary>The text in the box; "" when no date is entered.</summary>
        [DefaultValue("")]
        public string Text
        {
            get { return (string)ViewState["Text"] ?? ""; }
            set { ViewState["Text"] = value ?? ""; }
        }

        /// <summary>The entered date (a DateTime), or null when the box is empty or not a date.</summary>
        [Bindable(true)]
        public object Value
        {
            get
            {
                DateTime date;
                return TryParse(Text, out date) ? (object)date : null;
            }
            set
            {
                Text = value == null || value == DBNull.Value ? "" : Convert.ToDateTime(value, CultureInfo.CurrentCulture).ToString(DateFormat, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>The entered date; DateTime.MinValue when there is none.</summary>
        [Browsable(false)]
        public DateTime Date
        {
            get
            {
                DateTime date;
                return TryParse(Text, out date) ? date : DateTime.MinValue;
            }
            set { Value = value; }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return (bool?)ViewState["ReadOnly"] ?? false; }
            set { ViewState["ReadOnly"] = value; }
        }

        private static bool TryParse(string text, out DateTime date)
        {
            return DateTime.TryParseExact(text.Trim(), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date);
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Input; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
            writer.AddAttribute("placeholder", "dd/mm/yyyy");
            if (ReadOnly)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
            }
            base.AddAttributesToRender(writer);
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || ReadOnly || posted == Text)
            {
                return false;
            }
            Text = posted.Trim();
            return true;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            // The application reads the date when it needs it; there is no server change event.
        }
    }
}
