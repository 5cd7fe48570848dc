/*
 * Risk bar showing likelihood and consequence inputs and their product as the risk value, with a
 * script recalculation hook on each input and both boxes exposed through properties.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using zalveRen.Core.Common;

namespace zalveRen.SelmeZa.Module
{
    public partial class RBMBarControl : System.Web.UI.UserControl
    {
        public string Label { set; get; }
        public DetailPageDataItem RBMLikelihoodData { get; set; }
        public DetailPageDataItem RBMConsequenceData { get; set; }

        public TextBox likelihoodValue { get; set; }
        public TextBox consequenceValue { get; set; }

        public bool ReadOnly { set; get; }

        protected void Page_Load(object sender, EventArgs e)
        {
            label.Text = Label;

            // The form id is fixed, not derived from data.
            RBMBarForm.ID = "RBMForm";
            RBMLikelihood.CssClass = "form-control";
            RBMConsequence.CssClass = "form-control";
            RBMLikelihood.Attributes.Add("onchange", "RiskCalculate()");
            RBMConsequence.Attributes.Add("onchange", "RiskCalculate()");

            int likelihood;
            // Stored values that are not whole numbers are left out, keeping the box's current
            // text.
            if (RBMLikelihoodData != null && Int32.TryParse(RBMLikelihoodData.Value, out likelihood))
            {
                RBMLikelihood.Text = likelihood.ToString();
            }

            int consequence;
            if (RBMConsequenceData != null && Int32.TryParse(RBMConsequenceData.Value, out consequence))
            {
                RBMConsequence.Text = consequence.ToString();
            }

             RBMLikelihood.ReadOnly = RBMConsequence.ReadOnly = ReadOnly;

            // A blank box counts as zero, so the risk is 0 until both are set; likelihood 3 and
            // consequence 4 give 12.
            int likelihoodTextValue = (string.IsNullOrWhiteSpace(RBMLikelihood.Text)) ? 0 : Convert.ToInt32(RBMLikelihood.Text);
            int consequenceTextValue = (string.IsNullOrWhiteSpace(RBMConsequence.Text)) ? 0 : Convert.ToInt32(RBMConsequence.Text);

            RBMValue.Text = (likelihoodTextValue * consequenceTextValue).ToString();

            // The boxes are exposed after loading, so callers read the filled inputs.
            likelihoodValue = RBMLikelihood;
            consequenceValue = RBMConsequence;
        }
    }
}
