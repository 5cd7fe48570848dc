/*
 * Date or date-and-time input control: on load it shows the stored value, keeps it in hidden
 * fields and in the date property, and its TextChanged handler replaces date with the typed value
 * or resets it when the box is emptied.
 */
using zalveRen.Core.Common;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace zalveRen.SelmeZa.Module
{
    public partial class DateTimeControl : System.Web.UI.UserControl
    {
        public string Label { get; set; }
        public DetailPageDataItem data { get; set; }
        public string field { get; set; }
        public string Text { get; set; }
        public DateTime date { get; set; }
        public TextBox DatePicker { get; set; }
        /// <summary>
        /// Stops a second TextChanged call in the same request from overwriting the first parsed
        /// date.
        /// </summary>
        private bool TextChangedEventHandled;
        public bool ReadOnly { set; get; }
        public enum DateTimeType { 
            DateTime,
            DateOnly
        }

        public DateTimeType dateTimeType { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the wrapper's CSS class differs between the two modes.
            switch (dateTimeType)
            {
                case DateTimeType.DateTime:
                    DateSpan.Attributes.Add("Class", "input-group dateTimePicker");
                    break;
                case DateTimeType.DateOnly:
                    DateSpan.Attributes.Add("Class", "input-group datePicker");
                    break;
            }

            label.Text = Label;

            datePicker.ReadOnly = ReadOnly;
            
            DateTime storedDate;
            if (data != null && DateTime.TryParse(data.Value, out storedDate))
            {
                // hdnTime holds the 24-hour time without a leading zero on the hour, e.g. 09:05
                // becomes "9:05".
                hdnDate.Value = storedDate.ToString();
                hdnTime.Value = storedDate.ToString("H:mm");
                // The stored date stands until the text is changed, so a save keeps it.
                date = storedDate;
            }

            // Without a stored value the box shows whatever hdnDate already held.
            datePicker.Text = hdnDate.Value;
            Text = datePicker.Text;
        }

        protected void datePicker_TextChanged(object sender, EventArgs e)
        {
            DateTime parsedDate;
            // Unparseable, non-blank text leaves date unchanged.
            if (!TextChangedEventHandled && DateTime.TryParse(datePicker.Text, out parsedDate))
            {
                date = parsedDate;
                TextChangedEventHandled = true;
            }
            else if (string.IsNullOrWhiteSpace(datePicker.Text))
            {
                // An emptied box clears the date.
                date = DateTime.MinValue;
            }

        }
    }
}
