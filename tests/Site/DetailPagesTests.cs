/*
 * Exercises the running site's asset and job detail pages and its ASMX web services over HTTP.
 * Page tests use Browser, which keeps its own cookies and posts WebForms forms. Service tests go
 * through Call, which posts JSON and sends the cookies kept by this instance. xUnit creates a new
 * instance for each test, so Call is anonymous unless a test copies a signed-in browser's cookies
 * into it. Several tests change stored records of the sample data, and the "Site" collection keeps
 * them from running in parallel with other tests in it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace zalveRen.Tests.Site
{
    /// <summary>
    /// The asset and job detail pages and the three web services, through the started site, on the sample data.
    /// </summary>
    [Collection("Site")]
    public class DetailPagesTests
    {
        /// <summary>
        /// The service method's name is appended to this path for each call.
        /// </summary>
        private const string DetailsService = "WebCalls/TabbedDetailsViewWebService.asmx/";
        private readonly SiteFixture site;
        /// <summary>
        /// Starts empty for each test, because xUnit builds a new instance per test.
        /// </summary>
        private readonly CookieContainer cookies = new CookieContainer();

        public DetailPagesTests(SiteFixture site)
        {
            this.site = site;
        }

        /// <summary>
        /// Returns the raw response text, which wraps the result in a "d" property. On an error
        /// status it throws a new WebException whose message is the server's response body, so
        /// tests can check its text.
        /// </summary>
        private string Call(string path, string json)
        {
            var request = (HttpWebRequest)WebRequest.Create(site.Url + path);
            request.Method = "POST";
            request.ContentType = "application/json; charset=utf-8";
            request.CookieContainer = cookies;
            byte[] body = Encoding.UTF8.GetBytes(json);
            using (var stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);
            try
            {
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                    return reader.ReadToEnd();
            }
            catch (WebException e) when (e.Response != null)
            {
                using (var reader = new StreamReader(e.Response.GetResponseStream()))
                    throw new WebException(reader.ReadToEnd(), e);
            }
        }

        /// <summary>The markup of one tab pane, up to the next pane.</summary>
        private static string Tab(string html, string name)
        {
            // Finds the pane by its id, followed directly by a class that starts with tab-pane;
            // the ordinal comparison keeps culture settings out of the match.
            int start = html.IndexOf("<div id=\"" + name + "\" class=\"tab-pane", System.StringComparison.Ordinal);
            Assert.True(start >= 0, name + " missing");
            // The search starts past this pane's own class attribute. For "tabJob" (6 characters),
            // that attribute's "class=" starts 17 characters after start, and the search begins at
            // 36. The last pane runs to the end of the page.
            int end = html.IndexOf("class=\"tab-pane", start + name.Length + 30, System.StringComparison.Ordinal);
            return end < 0 ? html.Substring(start) : html.Substring(start, end - start);
        }

        [Fact]
        public void AssetDetailShowsFieldsOnTabsWithDocumentsAndServiceHistory()
        {
            var browser = new Browser(site.Url);
            // No one is signed in, so the page must be read-only and show no save button.
            string html = browser.Get("AssetDetail.aspx?ID=EQP007");

            Assert.Equal(200, browser.Status);
            Assert.Contains("href=\"#tabLocation\"", html);
            Assert.Contains("value=\"SNMX01259\"", Tab(html, "tabAsset"));
            // The regex requires the likelihood, consequence and risk value inputs in that order
            // within the asset tab.
            Assert.Matches("value=\"4\"[^>]*RBMLikelihood\"[\\s\\S]*value=\"5\"[^>]*RBMConsequence\"[\\s\\S]*value=\"20\"[^>]*RBMValue\"", Tab(html, "tabAsset"));
            Assert.Contains("value=\"Ward 1\"", Tab(html, "tabLocation"));
            Assert.Contains("value=\"1650.0\"", Tab(html, "tabFinancial"));
            Assert.Contains("value=\"15/08/2018\"", Tab(html, "tabFinancial"));
            Assert.Contains("Electrical safety certificate EQP007", Tab(html, "tabDocuments"));
            Assert.Contains("Screen flickers", Tab(html, "tabHistory"));
            // The history row shows code, type and status in adjacent cells.
            Assert.Matches("<td>20002</td><td>Repair</td><td>Logged</td>", Tab(html, "tabHistory"));
            Assert.DoesNotContain("btnSave", html);
        }

        [Fact]
        public void JobDetailShowsTasksSparePartsAndFinancials()
        {
            var browser = new Browser(site.Url);
            string html = browser.Get("JobDetail.aspx?ID=JOB004");

            Assert.Equal(200, browser.Status);
            Assert.Contains("value=\"20004\"", Tab(html, "tabJob"));
            Assert.Contains("<td>1</td><td>Visual inspection and electrical safety test</td>", Tab(html, "tabTasks"));
            Assert.Contains("<td>2</td><td>Replaced battery pack</td><td>Eric Engineer</td><td>1.5</td>", Tab(html, "tabTasks"));
            // Requires the job id hidden field to come before the SparePartShortName column in the
            // spare parts pane.
            Assert.Matches("JobIdHF\"[^>]*value=\"JOB004\"[\\s\\S]*data-field=\"SparePartShortName\"", Tab(html, "tabSpareParts"));
            string financials = Tab(html, "tabFinancials");
            Assert.Matches("value=\"2.5\"[^>]*TechnicianHours\"", financials);
            Assert.Matches("value=\"45\"[^>]*TechnicianRate\"", financials);
            Assert.Contains("value=\"102.0\"", financials);
            Assert.Contains("value=\"237.00\"", financials);
            Assert.Contains("Job sheet 20004", Tab(html, "tabDocuments"));
        }

        /// <summary>
        /// The prefix of the posted names of the detail form's fields.
        /// </summary>
        private const string Form = "ctl00$MainContent$tdv$";

        /// <summary>
        /// The detail form as the browser posts its Save: every field, with the selectors' choices
        /// copied into the hidden fields as DetailsView.js does.
        /// </summary>
        private static Dictionary<string, string> SaveForm(Browser browser)
        {
            // Starts from the visible fields as they stand. PostBack adds the hidden fields, and
            // the entries set here overwrite hidden fields with the same name.
            var fields = browser.Fields();
            // Each pair gives a hidden-field part, then a selector name part. For example, "Site"
            // with "SLPSSiteShortName$site" copies
            // ctl00$MainContent$tdv$SLPSSiteShortName$siteSelectDD into
            // ctl00$MainContent$tdv$ModalSelectSiteValue.
            string[] copies = { "Site", "SLPSSiteShortName$site", "Location", "SLPSSiteShortName$location", "Provider", "SLPSSiteShortName$provider",
                "Service", "SLPSSiteShortName$service", "Model", "MBCModelShortName$model", "Brand", "MBCModelShortName$brand", "Category", "MBCModelShortName$category" };
            for (int i = 0; i < copies.Length; i += 2)
            {
                string value;
                // A selector that is not on the page is skipped, so no hidden value is set for it.
                if (fields.TryGetValue(Form + copies[i + 1] + "SelectDD", out value))
                    fields[Form + "ModalSelect" + copies[i] + "Value"] = value;
            }
            // Fields leaves submit inputs out. Setting __EVENTTARGET to the save button's name
            // makes WebForms raise that button's postback instead.
            fields["__EVENTTARGET"] = Form + "btnSave";
            return fields;
        }

        [Fact]
        public void EditorSavesAnAssetAndAViewerCannot()
        {
            // Signed in as an editor, the page must offer btnSave.
            var browser = new Browser(site.Url).SignIn(SampleData.User, SampleData.Password);
            string html = browser.Get("AssetDetail.aspx?ID=EQP014");
            Assert.Contains("btnSave", html);
            // The selectors start with a blank entry, and the check box can be changed.
            Assert.Matches("siteSelectDD\"[^>]*>\\s*<option value=\"\"></option>", html);
            Assert.Matches("modelSelectDD\"[^>]*>\\s*<option value=\"\"></option>", html);
            // The check box is rendered without "checked", so Fields does not post Inactive unless
            // a test sets it.
            Assert.Matches("<input id=\"[^\"]*_Inactive\" type=\"checkbox\" name=\"[^\"]*\" />", html);

            var form = SaveForm(browser);
            form[Form + "EquipmentDescription"] = "Pump & stand";
            // A value that is not a number must make the save fail with a message that names the
            // VAT field.
            form[Form + "PurchasePrice$vatInput"] = "twenty";
            Assert.Contains("Purchase Price VAT", browser.PostBack(form));
            Assert.DoesNotContain("Record Save Successful", browser.Html);

            // The page is loaded again so that the next form starts from fresh page state rather
            // than from the failed post's answer.
            browser.Get("AssetDetail.aspx?ID=EQP014");
            form = SaveForm(browser);
            form[Form + "EquipmentDescription"] = "Pump & stand";
            Assert.Contains("Record Save Successful", browser.PostBack(form));
            html = browser.Get("AssetDetail.aspx?ID=EQP014");
            // The stored ampersand comes back HTML-encoded in the value attribute. The fields that
            // were not edited keep their values.
            Assert.Contains("value=\"Pump &amp; stand\"", html);
            Assert.Contains("value=\"SNB401518\"", html);
            Assert.Contains("value=\"15/03/2018 00:00:00\"", Tab(html, "tabFinancial"));
            Assert.Contains("value=\"20\"", Tab(html, "tabFinancial"));

            // A viewer account must not be offered a save button.
            var viewer = new Browser(site.Url).SignIn(SampleData.Viewer, SampleData.ViewerPassword);
            Assert.DoesNotContain("btnSave", viewer.Get("AssetDetail.aspx?ID=EQP013"));
        }

        [Fact]
        public void EditorSavesAJobAndItsSparePartsStay()
        {
            var browser = new Browser(site.Url).SignIn(SampleData.User, SampleData.Password);
            browser.Get("JobDetail.aspx?ID=JOB004");
            var form = SaveForm(browser);
            form[Form + "WorkDone"] = "Battery pack replaced and tested";
            Assert.Contains("Record Save Successful", browser.PostBack(form));

            Assert.Contains("Battery pack replaced and tested", browser.Get("JobDetail.aspx?ID=JOB004"));
            // No caller contact was stored: the contact list shows its blank entry.
            Assert.Matches("CallerContact\"[^>]*>\\s*<option selected=\"selected\" value=\"\"></option>", browser.Html);
            // The form was saved without the spare-part list loaded, so the stored parts stay.
            Assert.Contains("\"SparePartShortName\":\"Battery pack MX450\"", Call(DetailsService + "GetDataForSparePartOverviewTable", "{\"JobId\":\"JOB004\"}"));
        }

        [Fact]
        public void NewAssetIsStoredWithItsJobAndOpensAsItsOwnRecord()
        {
            var browser = new Browser(site.Url).SignIn(SampleData.User, SampleData.Password);
            // ID=NEW together with a JobId opens a new asset form tied to that job.
            browser.Get("AssetDetail.aspx?ID=NEW&JobId=JOB004");
            var form = SaveForm(browser);
            form[Form + "SerialNo"] = "SNNEW0001";
            // Inactive keeps the new asset out of the lists the other tests read.
            form[Form + "Inactive"] = "on";
            // The browser follows the redirect after the save, so Address ends up holding the new
            // record's id.
            browser.PostBack(form);

            // The id is 36 characters: 32 hex digits and 4 hyphens. When nothing matches, the
            // group value is empty, which the next assertion rejects.
            string id = Regex.Match(browser.Address.Query, "ID=([0-9a-fA-F-]{36})").Groups[1].Value;
            Assert.NotEqual("", id);
            Assert.Contains("value=\"SNNEW0001\"", browser.Html);
            // Reads the database directly through the fixture to confirm that the job link was
            // stored.
            Assert.Equal("JOB004", site.Scalar("SELECT JobId FROM Equipment WHERE EquipmentId = @Id", new SqlParameter("@Id", id)));
        }

        [Fact]
        public void NewJobFromAssetGetsNextCodeAndAssetDefaults()
        {
            var browser = new Browser(site.Url);
            // The page is loaded twice without a save, and the test expects the job code to rise
            // by one between the two loads.
            string first = browser.Get("JobDetail.aspx?ID=NEW&EquipmentId=EQP013");
            string second = browser.Get("JobDetail.aspx?ID=NEW&EquipmentId=EQP013");

            Assert.Contains("Creating a New Record", first);
            Assert.Contains("value=\"SNMX01481\"", first);
            // Takes the number from the value attribute that comes before the JobCode input's id.
            int code = int.Parse(Regex.Match(first, "value=\"(\\d+)\"[^>]*id=\"[^\"]*_JobCode\"").Groups[1].Value);
            Assert.True(code > 20015);
            Assert.Contains("value=\"" + (code + 1) + "\"", second);
        }

        [Fact]
        public void UnknownIdGivesWarning()
        {
            var browser = new Browser(site.Url);

            Assert.Contains("Something went wrong", browser.Get("AssetDetail.aspx?ID=NOPE"));
            // An unknown id must give only the warning, with no tab panes at all.
            Assert.DoesNotContain("tab-pane", browser.Html);
            Assert.Contains("Something went wrong", browser.Get("JobDetail.aspx?ID=NOPE"));
            Assert.Contains("Something went wrong", browser.Get("AssetDetail.aspx"));
            Assert.Contains("Something went wrong", browser.Get("JobDetail.aspx"));
        }

        [Fact]
        public void TabCookieRoundTrip()
        {
            // The tab is saved with its leading '#' and read back without it. The cookie set by
            // the first call goes with the second through this instance's container.
            Call(DetailsService + "SaveTabCookie", "{\"page\":\"AssetDetail.aspx\",\"tab\":\"#tabLocation\"}");

            Assert.Equal("{\"d\":\"tabLocation\"}", Call(DetailsService + "GetTabCookie", "{\"page\":\"AssetDetail.aspx\"}"));
        }

        [Fact]
        public void SparePartSearchAddListAndRemove()
        {
            // The search for "latch" must find exactly one part.
            string found = Call(DetailsService + "SearchForSpareParts", "{\"searchParam\":\"latch\"}");
            Assert.Contains("\"PartCode\":\"SP1003\"", found);
            Assert.Single(Regex.Matches(found, "\"PartCode\""));
            string before = Call(DetailsService + "GetDataForSparePartOverviewTable", "{\"JobId\":\"JOB004\"}");
            // The whole sequence must match, so the order of the JSON properties matters here.
            Assert.Contains("\"SparePartShortName\":\"Battery pack MX450\",\"Quantity\":1,\"SparePartLocationId\":\"SPL001\",\"Bin\":\"Bin A\"", before);
            Assert.DoesNotContain("ECG lead set", before);
            string part = Call(DetailsService + "GetDataForSparePart", "{\"SparePartId\":\"SPA003\"}");
            Assert.Contains("\"SparePartShortName\":\"Pump door latch\"", part);
            Assert.Contains("\"EffectivePrice\":18", part);
            string edit = Call(DetailsService + "GetSparePartEditData", "{\"JobId\":\"JOB004\",\"SparePartJobId\":\"SPJ001\"}");
            // The edit data comes back as a JSON object inside "d", not as a string.
            Assert.StartsWith("{\"d\":{", edit);
            Assert.Contains("\"SparePartJobId\":\"SPJ001\",\"SparePartId\":\"SPA001\"", edit);

            Call(DetailsService + "AddSparePartToJob", "{\"SparePart\":{\"SparePartId\":\"SPA003\",\"SparePartShortName\":\"Pump door latch\",\"Quantity\":3,\"UnitPrice\":12.5},\"JobId\":\"JOB004\",\"StockPart\":true}");
            string list = Call(DetailsService + "GetDataForSparePartOverviewTable", "{\"JobId\":\"JOB004\"}");
            // Quantity 3 at unit price 12.5 gives a Total of 37.5. [^{}]* keeps the match inside
            // one JSON object.
            Assert.Matches("Pump door latch[^{}]*\"Total\":37.5,", list);

            // An edit may send the id in square brackets; editing twice still leaves one entry.
            string id = Regex.Match(list, "\"SparePartJobId\":\"([^\"]+)\"[^{}]*Pump door latch").Groups[1].Value;
            // Sends two edits, with quantities 4 and 5, using the bracketed id. Each edit must
            // update the existing entry, so the list ends with one entry with quantity 5.
            for (int quantity = 4; quantity <= 5; quantity++)
                Call(DetailsService + "AddSparePartToJob", "{\"SparePart\":{\"SparePartJobId\":\"[" + id + "]\",\"SparePartId\":\"SPA003\",\"SparePartShortName\":\"Pump door latch\",\"Quantity\":" + quantity + "},\"JobId\":\"JOB004\",\"StockPart\":true}");
            list = Call(DetailsService + "GetDataForSparePartOverviewTable", "{\"JobId\":\"JOB004\"}");
            Assert.Single(Regex.Matches(list, "Pump door latch"));
            Assert.Contains("Pump door latch\",\"Quantity\":5", list);
            // Removal uses the plain id, without the brackets.
            Call(DetailsService + "RemoveSparePartFromJob", "{\"SparePartJobId\":\"" + id + "\"}");
            Assert.DoesNotContain("Pump door latch", Call(DetailsService + "GetDataForSparePartOverviewTable", "{\"JobId\":\"JOB004\"}"));
        }

        [Fact]
        public void BinBudgetAndStatusLists()
        {
            Assert.Equal(List("SPL003", "Bin C"), Call(DetailsService + "GetDataForSparePartBinDD", "{\"SparePartId\":\"SPA003\"}"));
            // In each expected list the entries follow their display names, not their ids.
            Assert.Equal(List("BUD002", "Capital", "BUD001", "Maintenance"), Call(DetailsService + "GetDataForSparePartBudgetDD", "{}"));
            Assert.Equal(List("SJS002", "On order", "SJS001", "Used"), Call(DetailsService + "GetDataForSparePartStatusDD", "{}"));
        }

        [Fact]
        public void CascadingDropDownLists()
        {
            Assert.Equal(List("LOC005", "Outpatients"), Call(DetailsService + "UpdateLocationDropDownData", "{\"partCode\":\"SIT002\"}"));
            Assert.Equal(List("SIT002", "North Clinic"), Call(DetailsService + "UpdateSiteDropDownData", "{\"partCode\":\"LOC005\"}"));
            Assert.Equal(List("ORG002", "Fairway Services Ltd"), Call(DetailsService + "UpdateProviderDropDownData", "{\"partCode\":\"BRA003\"}"));
            // This call answers a single provider code rather than a list.
            Assert.Equal("{\"d\":\"ORG002\"}", Call(DetailsService + "UpdateProviderDropDownValue", "{\"serviceId\":\"BRA003\"}"));
            Assert.Equal(List("BRA003", "Field Service"), Call(DetailsService + "UpdateBranchDropDownData", "{\"partCode\":\"ORG002\"}"));
            // A null category still returns the brand's models.
            Assert.Equal(List("MOD003", "Colleague Pump", "MOD004", "Sigma Spectrum"), Call(DetailsService + "UpdateModelDropDownData", "{\"brandCode\":\"BRD003\",\"categoryCode\":null}"));
            Assert.Equal(List("CAT001", "Patient Monitor"), Call(DetailsService + "UpdateCategoryDropDownData", "{\"partCode\":\"BRD001\"}"));
            Assert.Equal(List("CAT001", "Patient Monitor"), Call(DetailsService + "UpdateCategoryViaModelDropDownData", "{\"partCode\":\"MOD002\"}"));
            Assert.Equal(List("BRD003", "Baxter"), Call(DetailsService + "UpdateBrandDropDownData", "{\"partCode\":\"MOD003\"}"));
        }

        [Fact]
        public void SignedInUserGetsCascadingDropDownList()
        {
            var browser = new Browser(site.Url).SignIn(SampleData.User, SampleData.Password);
            // Copies the signed-in browser's cookies into this instance's container, so the Call
            // below goes out as that user.
            cookies.Add(browser.Cookies.GetCookies(new Uri(site.Url)));

            Assert.Equal(List("LOC003", "Intensive Care", "LOC001", "Ward 1", "LOC002", "Ward 2", "LOC006", "Workshop", "LOC004", "X-Ray"),
                Call(DetailsService + "UpdateLocationDropDownData", "{\"partCode\":\"SIT001\"}"));
        }

        /// <summary>A drop-down list as the service answers it: a JSON string of Id/DisplayName pairs after an empty first item.</summary>
        private static string List(params string[] idsAndNames)
        {
            // The items form a JSON string inside the "d" string, so each quote in the answer is
            // escaped once; in C# source, "\\\"" produces \". For example, List("A", "B") gives
            // {"d":"[{\"Id\":\"\",\"DisplayName\":\"\"},{\"Id\":\"A\",\"DisplayName\":\"B\"}]"}.
            string items = "{\\\"Id\\\":\\\"\\\",\\\"DisplayName\\\":\\\"\\\"}";
            // The arguments are read as id and name pairs, so an odd count throws on the last one.
            for (int i = 0; i < idsAndNames.Length; i += 2)
                items += ",{\\\"Id\\\":\\\"" + idsAndNames[i] + "\\\",\\\"DisplayName\\\":\\\"" + idsAndNames[i + 1] + "\\\"}";
            return "{\"d\":\"[" + items + "]\"}";
        }

        [Fact]
        public void ModelLocationAndJobEquipmentPageData()
        {
            Assert.Equal("{\"d\":[\"BRD003\",\"CAT002\",\"RSK001\",\"3\",\"5\"]}", Call(DetailsService + "UpdatePageData", "{\"partCode\":\"MOD003\"}"));
            Assert.Equal("{\"d\":[\"SIT002\",\"ORG001\",\"BRA001\"]}", Call(DetailsService + "UpdateSiteProviderServiceDropDownData", "{\"LocationId\":\"LOC005\"}"));
            string job = Call(DetailsService + "UpdateJobPageData", "{\"partCode\":\"EQP013\"}");
            Assert.StartsWith("{\"d\":[\"SNMX01481\",\"Philips\",\"IntelliVue MX450\",\"Patient Monitor\"", job);

            // An unknown code, or an empty one, must give a "d" of null rather than an error.
            Assert.Equal("{\"d\":null}", Call(DetailsService + "UpdatePageData", "{\"partCode\":\"MOD999\"}"));
            Assert.Equal("{\"d\":null}", Call(DetailsService + "UpdateSiteProviderServiceDropDownData", "{\"LocationId\":\"LOC999\"}"));
            Assert.Equal("{\"d\":null}", Call(DetailsService + "UpdateJobPageData", "{\"partCode\":\"\"}"));
        }

        [Fact]
        public void RawTableDataAndContactTelephone()
        {
            // Returns, as a JSON array, the rows of the named table whose given column equals FK.
            string rows = Call("Web_Methods/SelmeZasBSTableWebService.asmx/GetRawTableData", "{\"DBOject\":\"SparePartLocation\",\"ForeignColumn\":\"LocationId\",\"FK\":\"LOC006\"}");
            Assert.Contains("\"SparePartLocationShortName\":\"Bin D\"", rows);
            Assert.Contains("\"SparePartLocationShortName\":\"Bin A\"", rows);
            // When no rows match, the answer is an empty array.
            Assert.Equal("{\"d\":[]}", Call("Web_Methods/SelmeZasBSTableWebService.asmx/GetRawTableData", "{\"DBOject\":\"SparePartLocation\",\"ForeignColumn\":\"LocationId\",\"FK\":\"LOC001\"}"));
            // Only the tables the site's settings list can be read.
            var refused = Assert.Throws<WebException>(() => Call("Web_Methods/SelmeZasBSTableWebService.asmx/GetRawTableData", "{\"DBOject\":\"Personnel\",\"ForeignColumn\":\"LocationId\",\"FK\":\"LOC006\"}"));
            // The message is the server's error body, which Call carries in its rethrown
            // exception.
            Assert.Contains("cannot be read here", refused.Message);

            Assert.Equal("{\"d\":\"01632 960100\"}", Call("Module/ContactHandlerService.asmx/UpdateContactTelephone", "{\"contact\":\"SIT001\",\"LookupId\":\"15\"}"));
        }
    }
}
