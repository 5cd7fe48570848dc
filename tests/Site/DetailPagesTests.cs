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
        private const string DetailsService = "WebCalls/TabbedDetailsViewWebService.asmx/";
        private readonly SiteFixture site;
        private readonly CookieContainer cookies = new CookieContainer();

        public DetailPagesTests(SiteFixture site)
        {
            this.site = site;
        }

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

        [Fact]
        public void AssetDetailShowsFieldsOnTabsWithDocumentsAndServiceHistory()
        {
            var browser = new Browser(site.Url);
            string html = browser.Get("AssetDetail.aspx?ID=EQP007");

            Assert.Equal(200, browser.Status);
            Assert.Contains("href=\"#tabLocation\"", html);
            Assert.Contains("value=\"SNMX01259\"", html);
            Assert.Contains("value=\"Ward 1\"", html);
            Assert.Contains("Electrical safety certificate EQP007", html);
            Assert.Contains("20002", html);
            Assert.DoesNotContain("btnSave", html);
        }

        [Fact]
        public void JobDetailShowsTasksSparePartsAndFinancials()
        {
            var browser = new Browser(site.Url);
            string html = browser.Get("JobDetail.aspx?ID=JOB004");

            Assert.Equal(200, browser.Status);
            Assert.Contains("value=\"20004\"", html);
            Assert.Contains("Replaced battery pack", html);
            Assert.Contains("data-field=\"SparePartShortName\"", html);
            Assert.Contains("FinancialTabForm", html);
            Assert.Contains("Job sheet 20004", html);
        }

        [Fact]
        public void NewJobFromAssetGetsNextCodeAndAssetDefaults()
        {
            var browser = new Browser(site.Url);
            string first = browser.Get("JobDetail.aspx?ID=NEW&EquipmentId=EQP013");
            string second = browser.Get("JobDetail.aspx?ID=NEW&EquipmentId=EQP013");

            Assert.Contains("Creating a New Record", first);
            Assert.Contains("value=\"SNMX01481\"", first);
            int code = int.Parse(Regex.Match(first, "value=\"(\\d+)\"[^>]*id=\"[^\"]*_JobCode\"").Groups[1].Value);
            Assert.True(code > 20015);
            Assert.Contains("value=\"" + (code + 1) + "\"", second);
        }

        [Fact]
        public void UnknownIdGivesWarning()
        {
            var browser = new Browser(site.Url);

            Assert.Contains("Something went wrong", browser.Get("AssetDetail.aspx?ID=NOPE"));
            Assert.Contains("Something went wrong", browser.Get("JobDetail.aspx?ID=NOPE"));
        }

        [Fact]
        public void TabCookieRoundTrip()
        {
            Call(DetailsService + "SaveTabCookie", "{\"page\":\"AssetDetail.aspx\",\"tab\":\"#tabLocation\"}");

            Assert.Equal("{\"d\":\"tabLocation\"}", Call(DetailsService + "GetTabCookie", "{\"page\":\"AssetDetail.aspx\"}"));
        }

        [Fact]
        public void SparePartSearchAddListAndRemove()
        {
            Assert.Contains("\"PartCode\":\"SP1003\"", Call(DetailsService + "SearchForSpareParts", "{\"searchParam\":\"latch\"}"));
            Assert.Contains("Battery pack MX450", Call(DetailsService + "GetDataForSparePartOverviewTable", "{\"JobId\":\"JOB004\"}"));

            Call(DetailsService + "AddSparePartToJob", "{\"SparePart\":{\"SparePartId\":\"SPA003\",\"SparePartShortName\":\"Pump door latch\",\"Quantity\":1},\"JobId\":\"JOB004\",\"StockPart\":true}");
            string list = Call(DetailsService + "GetDataForSparePartOverviewTable", "{\"JobId\":\"JOB004\"}");
            Assert.Contains("Pump door latch", list);

            string id = Regex.Match(list, "\"SparePartJobId\":\"([^\"]+)\"[^{}]*Pump door latch").Groups[1].Value;
            Call(DetailsService + "RemoveSparePartFromJob", "{\"SparePartJobId\":\"" + id + "\"}");
            Assert.DoesNotContain("Pump door latch", Call(DetailsService + "GetDataForSparePartOverviewTable", "{\"JobId\":\"JOB004\"}"));
        }

        [Fact]
        public void BinBudgetAndStatusLists()
        {
            Assert.Contains("Bin C", Call(DetailsService + "GetDataForSparePartBinDD", "{\"SparePartId\":\"SPA003\"}"));
            Assert.DoesNotContain("Bin A", Call(DetailsService + "GetDataForSparePartBinDD", "{\"SparePartId\":\"SPA003\"}"));
            Assert.Contains("Maintenance", Call(DetailsService + "GetDataForSparePartBudgetDD", "{}"));
            Assert.Contains("On order", Call(DetailsService + "GetDataForSparePartStatusDD", "{}"));
        }

        [Fact]
        public void CascadingDropDownLists()
        {
            string locations = Call(DetailsService + "UpdateLocationDropDownData", "{\"partCode\":\"SIT002\"}");
            Assert.Contains("Outpatients", locations);
            Assert.DoesNotContain("Ward 1", locations);
            Assert.Contains("North Clinic", Call(DetailsService + "UpdateSiteDropDownData", "{\"partCode\":\"LOC005\"}"));
            Assert.Contains("Medequip Services", Call(DetailsService + "UpdateProviderDropDownData", "{\"partCode\":\"BRA003\"}"));
            Assert.Equal("{\"d\":\"ORG002\"}", Call(DetailsService + "UpdateProviderDropDownValue", "{\"serviceId\":\"BRA003\"}"));
            Assert.Contains("Field Service", Call(DetailsService + "UpdateBranchDropDownData", "{\"partCode\":\"ORG002\"}"));
            Assert.Contains("Colleague Pump", Call(DetailsService + "UpdateModelDropDownData", "{\"brandCode\":\"BRD003\",\"categoryCode\":null}"));
            Assert.Contains("Patient Monitor", Call(DetailsService + "UpdateCategoryDropDownData", "{\"partCode\":\"BRD001\"}"));
            Assert.Contains("Patient Monitor", Call(DetailsService + "UpdateCategoryViaModelDropDownData", "{\"partCode\":\"MOD002\"}"));
            Assert.Contains("Baxter", Call(DetailsService + "UpdateBrandDropDownData", "{\"partCode\":\"MOD003\"}"));
        }

        [Fact]
        public void ModelLocationAndJobEquipmentPageData()
        {
            Assert.Equal("{\"d\":[\"BRD003\",\"CAT002\",\"RSK001\",\"3\",\"5\"]}", Call(DetailsService + "UpdatePageData", "{\"partCode\":\"MOD003\"}"));
            Assert.Equal("{\"d\":[\"SIT002\",\"ORG001\",\"BRA001\"]}", Call(DetailsService + "UpdateSiteProviderServiceDropDownData", "{\"LocationId\":\"LOC005\"}"));
            string job = Call(DetailsService + "UpdateJobPageData", "{\"partCode\":\"EQP013\"}");
            Assert.StartsWith("{\"d\":[\"SNMX01481\",\"Philips\",\"IntelliVue MX450\",\"Patient Monitor\"", job);
        }

        [Fact]
        public void RawTableDataAndContactTelephone()
        {
            string rows = Call("Web_Methods/SelmeZasBSTableWebService.asmx/GetRawTableData", "{\"DBOject\":\"SparePartLocation\",\"ForeignColumn\":\"LocationId\",\"FK\":\"LOC006\"}");
            Assert.Contains("\"SparePartLocationShortName\":\"Bin D\"", rows);
            Assert.Contains("\"SparePartLocationShortName\":\"Bin A\"", rows);

            Assert.Equal("{\"d\":\"01632 960100\"}", Call("Module/ContactHandlerService.asmx/UpdateContactTelephone", "{\"contact\":\"SIT001\",\"LookupId\":\"15\"}"));
        }
    }
}
