/*
 * User control for a job's spare parts. On load it copies JobId into a hidden field and builds the
 * table header cells by reflecting over the properties of SparePartJobView. The header text comes
 * from splitting each property name at capital letters and then removing some words. Save replaces
 * the job's stored spare parts with every part from the service list whose JobId matches the
 * hidden field.
 */
using zalveRen.Business.Service;
using zalveRen.Business.Service.Explorer;
using zalveRen.Business.Service.General;
using zalveRen.Business.Service.Job;
using zalveRen.Business.Service.User;
using zalveRen.Core;
using zalveRen.Core.Common;
using zalveRen.Core.Domain.Job;
using zalveRen.Core.Domain.Organisation;
using zalveRen.Core.Ixveren;
using zalveRen.Core.WebUser;
using zalveRen.Core.XML.SelmeZas;
using System;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace zalveRen.SelmeZa.Module
{
    public partial class SparePartSelector : System.Web.UI.UserControl
    {
        #region Properties
        public string JobId { get; set; }
        #endregion Properties

        #region Protected Methods
        protected void Page_Load(object sender, EventArgs e)
        {
            this.JobIdHF.Value = JobId;
            LoadTableColumns();
        }
        #endregion Protected Methods

        #region Public Methods
        public void LoadTableColumns()
        {
            //Creates the Table Header Columns + Data Field
            PropertyInfo[] properties = typeof(SparePartJobView).GetProperties();
            foreach (PropertyInfo info in properties)
            {
                // IndexOf returns -1 when "id" is absent and 0 when it leads, so both are kept. A
                // name with "id" later on, such as "JobId", is skipped, and so is NonStockPart.
                if (info.Name.IndexOf("id", StringComparison.OrdinalIgnoreCase) <= 0 && !string.Equals(info.Name, "NonStockPart", StringComparison.OrdinalIgnoreCase))
                {
                    // Example: a name like "SparePartShortName" becomes "Spare Part Short Name",
                    // which the first Replace turns into "Description".
                    string HeaderText = AddSpacesToSentence(info.Name, true).Replace("Spare Part Short Name", "Description").Replace("Short Name", "").Replace("Spare", "");
                    // data-field keeps the raw property name, so each column binds to the matching
                    // property of the row data.
                    this.SparePartsOverviewTableColumns.Controls.Add(new LiteralControl("<th data-field=\"" + info.Name + "\" data-sortable=\"true\" data-filter-control=\"select\">" + HeaderText + "</th>"));
                }
            }
        }

        private string AddSpacesToSentence(string text, bool preserveAcronyms)
        {
            if (string.IsNullOrWhiteSpace(text))
                return string.Empty;
            // The capacity of twice the length leaves room for the inserted spaces.
            StringBuilder newText = new StringBuilder(text.Length * 2);
            newText.Append(text[0]);
            for (int i = 1; i < text.Length; i++)
            {
                // A space goes before a capital when the previous character is neither a space nor
                // a capital. With preserveAcronyms it also goes before the last capital of a run
                // that is followed by a lowercase letter. Example: "HTMLParser" becomes "HTML
                // Parser" and "PartNo" becomes "Part No".
                if (char.IsUpper(text[i]))
                    if ((text[i - 1] != ' ' && !char.IsUpper(text[i - 1])) ||
                        (preserveAcronyms && char.IsUpper(text[i - 1]) &&
                         i < text.Length - 1 && !char.IsUpper(text[i + 1])))
                        newText.Append(' ');
                newText.Append(text[i]);
            }
            return newText.ToString();
        }
        public void Save()
        {
            // Deleting first and then re-adding makes the stored list an exact copy of the
            // matching parts. JobIds are compared after trimming both sides.
            JobService.DeleteAllJobSpareParts(this.JobIdHF.Value);
            foreach (SparePartJobView sparePart in SparePartJobService.GetSpareParts().FindAll(j => j.JobId.Trim() == this.JobIdHF.Value.Trim()))
            {
                // The current session's UserId is read again for each part that is added.
                JobService.AddJobSparePart(sparePart, SelmeZaSessionService.GetCurrentSession().UserId);
            }
        }
        #endregion Public Methods
    }
}
