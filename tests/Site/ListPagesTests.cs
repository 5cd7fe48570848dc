using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace zalveRen.Tests.Site
{
    /// <summary>
    /// The asset and job lists (Asset.aspx, Job.aspx through SummaryGrid and CustomPageControl) on the sample
    /// data, as a browser posts them back: pager, header sorting, column filter, look-for, date range, export,
    /// anonymous access and the group right.
    /// </summary>
    [Collection("Site")]
    public class ListPagesTests
    {
        private const string Grid = "ctl00$MainContent$sg$";
        private const string Pager = Grid + "grdSummary$ctl01$CustomPager$";

        /// <summary>The assets of the locations, sites and branches marked AnnonymousLogin (13 of 20).</summary>
        private static readonly string[] AnonymousLocations = { "Ward 2", "Workshop", "Outpatients", "X-Ray" };

        private readonly SiteFixture site;

        public ListPagesTests(SiteFixture site)
        {
            this.site = site;
        }

        private Browser Open(string page)
        {
            var browser = new Browser(site.Url);
            browser.Get(page);
            return browser;
        }

        /// <summary>The cells (tags stripped) of the grid's body rows.</summary>
        private static List<string[]> Rows(string html)
        {
            int start = html.IndexOf("<tbody>", StringComparison.Ordinal);
            string body = html.Substring(start, html.IndexOf("</tbody>", start, StringComparison.Ordinal) - start);
            return Regex.Matches(body, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
                .Select(row => Regex.Matches(row.Groups[1].Value, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline).Cast<Match>()
                    .Select(cell => HttpUtility.HtmlDecode(Regex.Replace(cell.Groups[1].Value, "<[^>]*>", ""))).ToArray())
                .ToList();
        }

        private static List<string> Column(Browser browser, int index)
        {
            return Rows(browser.Html).Select(row => row[index]).ToList();
        }

        private static void Post(Browser browser, string target, string argument)
        {
            browser.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", target }, { "__EVENTARGUMENT", argument } });
        }

        /// <summary>Applies the grid's filter row: serial numbers containing the given text.</summary>
        private static void FilterBySerialNo(Browser browser, string text)
        {
            browser.PostBack(new Dictionary<string, string>
            {
                { "__EVENTTARGET", Grid + "grdSummary" },
                { "__EVENTARGUMENT", "Filter:" },
                { Grid + "grdSummary$r$SerialNo", "Contains" },
                { Grid + "grdSummary$v$SerialNo", text }
            });
        }

        [Fact]
        public void NextPageOfAssetsShowsTheRemainingRows()
        {
            var browser = Open("Asset.aspx");
            List<string> first = Column(browser, 0);
            Assert.Contains("<strong> of 2 </strong>", browser.Html);

            browser.PostBack(new Dictionary<string, string> { { Pager + "ImageButton3.x", "1" }, { Pager + "ImageButton3.y", "1" } });

            Assert.Equal(new[] { "10017", "10018", "10020" }, Column(browser, 0));
            Assert.Equal(10, first.Count);
            Assert.Empty(first.Intersect(Column(browser, 0)));
            Assert.Contains("<option selected=\"selected\" value=\"2\">2</option>", browser.Html);
        }

        [Fact]
        public void SortingBySerialNoHeaderOrdersTheAssets()
        {
            var browser = Open("Asset.aspx");

            Post(browser, Grid + "grdSummary", "Sort:SerialNo");
            List<string> ascending = Column(browser, 1);
            Post(browser, Grid + "grdSummary", "Sort:SerialNo");
            List<string> descending = Column(browser, 1);

            Assert.Equal(ascending.OrderBy(s => s, StringComparer.Ordinal), ascending);
            Assert.Equal("SNAM01185", ascending[0]);
            Assert.Equal(descending.OrderByDescending(s => s, StringComparer.Ordinal), descending);
            Assert.Equal("SNSU01666", descending[0]);
        }

        [Fact]
        public void ColumnFilterNarrowsTheAssets()
        {
            var browser = Open("Asset.aspx");

            FilterBySerialNo(browser, "SNB4");

            Assert.Equal(new[] { "SNB401074", "SNB401296", "SNB401518", "SNB401740" }, Column(browser, 1).OrderBy(s => s));
            Assert.Contains("<strong> of 1 </strong>", browser.Html);
        }

        [Fact]
        public void AStoredCodeIsShownAsTextInItsLink()
        {
            site.Scalar("UPDATE Equipment SET EquipmentCode = @Code WHERE EquipmentId = 'EQP014'", new SqlParameter("@Code", "10014 R&D"));
            try
            {
                var browser = Open("Asset.aspx");
                FilterBySerialNo(browser, "SNB401518");

                Assert.Contains(">10014 R&amp;D</a>", browser.Html);
            }
            finally
            {
                site.Scalar("UPDATE Equipment SET EquipmentCode = '10014' WHERE EquipmentId = 'EQP014'");
            }
        }

        [Fact]
        public void PurchaseDateEqualsFilterFindsTheAssetBoughtThatDay()
        {
            var browser = new Browser(site.Url).SignIn(SampleData.User, SampleData.Password);
            browser.Get("Asset.aspx");

            browser.PostBack(new Dictionary<string, string>
            {
                { "__EVENTTARGET", Grid + "grdSummary" },
                { "__EVENTARGUMENT", "Filter:" },
                { Grid + "grdSummary$r$PurchaseDate", "Equals" },
                { Grid + "grdSummary$v$PurchaseDate", "15/04/2021" }
            });

            Assert.Equal(new[] { "10003" }, Column(browser, 0));
        }

        [Fact]
        public void LookForFindsAnAssetBySerialNumber()
        {
            var browser = Open("Asset.aspx");
            string lookIn = HttpUtility.HtmlDecode(Regex.Match(browser.Html, "<option value=\"([^\"]*)\">Serial No</option>").Groups[1].Value);

            browser.PostBack(new Dictionary<string, string>
            {
                { Grid + "txtLookFor", "SNSU01444" },
                { Grid + "ddLookIn", lookIn },
                { Grid + "btnLookFor", "Look for" }
            });

            var rows = Rows(browser.Html);
            Assert.Single(rows);
            Assert.Equal(new[] { "10012", "SNSU01444" }, rows[0].Take(2));
        }

        [Fact]
        public void CallDateRangeNarrowsTheJobs()
        {
            var browser = Open("Job.aspx");
            string range = Grid + "rptDateRanges$ctl00$";
            Assert.Contains("value=\"CallDate\"", browser.Html);

            browser.PostBack(new Dictionary<string, string>
            {
                { range + "wdpFrom", "01/01/2026" },
                { range + "wdpTo", "31/03/2026" },
                { range + "btnApply", "Apply" }
            });

            Assert.Equal(new[] { "20005", "20010", "20012" }, Column(browser, 0));
        }

        [Fact]
        public void ExportReturnsAWorkbookHoldingTheFilteredJobs()
        {
            var browser = Open("Job.aspx");
            browser.PostBack(new Dictionary<string, string>
            {
                { "__EVENTTARGET", Grid + "grdSummary" },
                { "__EVENTARGUMENT", "Filter:" },
                { Grid + "grdSummary$r$JobStatusShortName", "Equals" },
                { Grid + "grdSummary$v$JobStatusShortName", "Completed" }
            });

            Post(browser, Grid + "lnkBtnExport", "");

            Assert.Equal("application/vnd.ms-excel.sheet.macroEnabled.12", browser.Headers["Content-Type"]);
            Assert.Matches("filename=\"\\d{14}_ExportedData\\.xlsm\"", browser.Headers["Content-Disposition"]);
            string sheet = Worksheet(browser.Body);
            Assert.Contains(">Job Code<", sheet);
            Assert.Contains(">20008<", sheet);
            Assert.Contains(">20012<", sheet);
            Assert.Equal(3, Regex.Matches(sheet, "<row ").Count);
        }

        /// <summary>The first worksheet of a workbook package, found by its local file header and inflated.</summary>
        private static string Worksheet(byte[] package)
        {
            byte[] name = Encoding.ASCII.GetBytes("xl/worksheets/sheet1.xml");
            for (int i = 30; i + name.Length <= package.Length; i++)
            {
                if (package[i - 30] == 0x50 && package[i - 29] == 0x4B && package[i - 28] == 3 && package[i - 27] == 4
                    && package.Skip(i).Take(name.Length).SequenceEqual(name))
                {
                    int start = i + name.Length + BitConverter.ToUInt16(package, i - 2);
                    using (var data = new DeflateStream(new MemoryStream(package, start, package.Length - start), CompressionMode.Decompress))
                    using (var reader = new StreamReader(data))
                        return reader.ReadToEnd();
                }
            }
            throw new InvalidDataException("no worksheet in the download");
        }

        [Fact]
        public void AnonymousBrowsingSeesOnlyTheMarkedLocations()
        {
            var browser = Open("Asset.aspx");
            List<string> locations = Column(browser, 3);
            browser.PostBack(new Dictionary<string, string> { { Pager + "ImageButton4.x", "1" }, { Pager + "ImageButton4.y", "1" } });
            locations.AddRange(Column(browser, 3));

            Assert.Equal(13, locations.Count);
            Assert.Equal(AnonymousLocations.OrderBy(s => s), locations.Distinct().OrderBy(s => s));
        }

        [Fact]
        public void UserWhoseGroupHasNoRightIsSentToTheHomePage()
        {
            var browser = new Browser(site.Url).SignIn("norights", "norights1");

            browser.Get("Asset.aspx");
            Assert.EndsWith("/Default.aspx", browser.Address.AbsolutePath);
            browser.Get("Job.aspx");
            Assert.EndsWith("/Default.aspx", browser.Address.AbsolutePath);
        }
    }
}
