/*
 * Renders a contact drop-down field to HTML on its own and checks that the markup carries the
 * input-group add-on and opens as many div elements as it closes.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.UI;
using Xunit;
using zalveRen.Core.Common;
using zalveRen.Core.WebControls;
using zalveRen.Core.XML.SelmeZas;

namespace zalveRen.Tests.Core
{
    /// <summary>The field controls CustomControlBuilder puts on the detail pages, rendered on their own.</summary>
    public class WebCustomControlTests
    {
        [Fact]
        public void AContactDropDownClosesEveryDivItOpens()
        {
            var field = new TabField { Field = "CallerContact", Label = "Caller", DataType = "Contact" };
            var dropDown = new WebCustomDropDown(field, null, false, new List<DropDownDataList> { new DropDownDataList("PER001", "Dana Demo") });

            var writer = new StringWriter();
            dropDown.CreateControl().RenderControl(new HtmlTextWriter(writer));

            string html = writer.ToString();
            Assert.Contains("input-group-addon", html);
            // Counting "<div" against "</div>" only checks that the two counts balance, not the
            // order in which the elements nest.
            Assert.Equal(Regex.Matches(html, "<div").Count, Regex.Matches(html, "</div>").Count);
        }
    }
}
