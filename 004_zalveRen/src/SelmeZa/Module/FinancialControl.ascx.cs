/*
 * Technician cost panel: it shows the configured currency, sets read-only state and client
 * recalculation hooks on the inputs, and fills the hours, rate and VAT boxes from the data item
 * list by field name.
 */
using zalveRen.Core;
using zalveRen.Core.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace zalveRen.SelmeZa.Module
{
    public partial class FinancialControl : System.Web.UI.UserControl
    {
        public string Label { set; get; }
        public List<DetailPageDataItem> data { get; set; }

        /// <summary>
        /// Set from data on load by matching the Field names TechnicianHours, TechnicianRate and
        /// TechnicianRateVAT.
        /// </summary>
        public DetailPageDataItem technicialHoursData { get; set; }
        public DetailPageDataItem technicialRateData { get; set; }
        
        public DetailPageDataItem technicialRateVATData { get; set; }


        public DetailPageDataItem assistantRateData { get; set; }

        public DetailPageDataItem assistantRateVATData { get; set; }


        public DetailPageDataItem supervisorRateData { get; set; }
        public DetailPageDataItem supervisorRateVATData { get; set; }
        
        public bool ReadOnly { set; get; }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both currency labels show the UserCurrency setting, with None as the fallback passed
            // in.
            currencyLabel.InnerText = currencyLabel1.InnerText = CommonHelper.GetConfigSetting("UserCurrency", "None");

            // The form and control ids are fixed rather than taken from a field name.
            priceBarForm.ID = "FinancialTabForm";
            this.ID = "FinancialTabControl";

            // The computed rate and cost boxes are always read-only; the rate and VAT boxes follow
            // ReadOnly, while the hours box is not changed here.
            TechnicianRateOutput.ReadOnly = TechnicianCost.ReadOnly = true;
            TechnicianRate.ReadOnly = TechnicianRateVAT.ReadOnly = ReadOnly;
            TechnicianHours.Attributes.Add("onchange", "TechnicianCalculate()");
            TechnicianRate.Attributes.Add("onchange", "TechnicianCalculate()");
            TechnicianRateVAT.Attributes.Add("onchange", "TechnicianCalculate()");

            // data must not be null; a missing field gives null and leaves its box unchanged.
            technicialHoursData = data.FirstOrDefault(v => v.Field == "TechnicianHours");
            technicialRateData = data.FirstOrDefault(v => v.Field == "TechnicianRate");
            technicialRateVATData = data.FirstOrDefault(v => v.Field == "TechnicianRateVAT");

            if (technicialHoursData != null && !String.IsNullOrWhiteSpace(technicialHoursData.Value))
            {
                // Values are parsed with the current culture and shown with at most two decimals,
                // e.g. 12.500 becomes 12.5 and 40.00 becomes 40.
                decimal hours = System.Convert.ToDecimal(technicialHoursData.Value);
                TechnicianHours.Text = hours.ToString("0.##");
            }

            if (technicialRateData != null && !String.IsNullOrWhiteSpace(technicialRateData.Value))
            {
                decimal rate = System.Convert.ToDecimal(technicialRateData.Value);
                TechnicianRate.Text = rate.ToString("0.##");
            }

            if (technicialRateVATData != null && !String.IsNullOrWhiteSpace(technicialRateVATData.Value))
            {
                decimal woVAT = System.Convert.ToDecimal(technicialRateVATData.Value);
                TechnicianRateVAT.Text = woVAT.ToString("0.##");
            }

        }
    }
}
