/*
 * Price and VAT input bar: it names itself after the price field, fills both boxes from stored
 * data, and shows the price including VAT in a read-only box.
 */
using zalveRen.Core;
using zalveRen.Core.Common;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace zalveRen.SelmeZa.Module
{
    public partial class PriceBarControl : System.Web.UI.UserControl
    {
        public string Label { set; get; }
        public DetailPageDataItem priceData { get; set; }
        public DetailPageDataItem vatData { get; set; }

        public TextBox priceValue { get; set; }
        public TextBox vatValue { get; set; }

        public bool ReadOnly { set; get; }

        protected void Page_Load(object sender, EventArgs e)
        {
            currencyLabel.InnerText = CommonHelper.GetConfigSetting("UserCurrency", "None");
            label.Text = Label;
            
            // priceData must be non-null, since its Field gives the ids and the script hook, e.g.
            // Field Price calls PriceCalculate() on change.
            priceBarForm.ID = priceData.Field;
            this.ID = priceData.Field;

            priceValue = priceInput;
            vatValue = vatInput;
            overallOutput.ReadOnly = true;
            // A FullyReadOnly setting of "true" locks both boxes whatever ReadOnly says.
            priceInput.ReadOnly = vatInput.ReadOnly = (CommonHelper.GetConfigSetting("FullyReadOnly", "None") == "true") ? true : ReadOnly;
            priceInput.Attributes.Add("onchange", priceData.Field + "Calculate()");
            vatInput.Attributes.Add("onchange", priceData.Field + "Calculate()");

            if (priceData != null && !String.IsNullOrWhiteSpace(priceData.Value))
            {
                // Stored values are shown with at most two decimals, e.g. 19.999 as 20.
                decimal woPrice = System.Convert.ToDecimal(priceData.Value);
                priceInput.Text = woPrice.ToString("0.##");
            }

            if (vatData != null && !String.IsNullOrWhiteSpace(vatData.Value))
            {
                decimal woVAT = System.Convert.ToDecimal(vatData.Value);
                vatInput.Text = woVAT.ToString("0.##");
            }


            decimal price = 0.0M, vat = 0.0M;
            if (!String.IsNullOrWhiteSpace(priceInput.Text))
            {
                price = System.Convert.ToDecimal(priceInput.Text);
            }
            
            if(!String.IsNullOrWhiteSpace(vatInput.Text))
            {
                vat = System.Convert.ToDecimal(vatInput.Text);
            }
            // Blank boxes count as zero; price 200 with VAT 20 gives 200 × 1.2 = 240.0.
            overallOutput.Text = (price * (1 + vat / 100)).ToString();

        }
    }
}
