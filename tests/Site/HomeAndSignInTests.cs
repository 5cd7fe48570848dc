using System.Collections.Generic;
using System.Text;
using Xunit;

namespace zalveRen.Tests.Site
{
    /// <summary>
    /// The home page, the master page's sign-in and sign-out, document download and the error page,
    /// through the started site as a browser sends them.
    /// </summary>
    [Collection("Site")]
    public class HomeAndSignInTests
    {
        private readonly SiteFixture site;

        public HomeAndSignInTests(SiteFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void HomePageShowsHeaderAndLoginPanel()
        {
            var browser = new Browser(site.Url);
            string html = browser.Get("Default.aspx");

            Assert.Equal(200, browser.Status);
            Assert.Contains("SelmeZa Equipment Portal", html);
            Assert.Contains("ctl00$txtUsername", html);
            Assert.DoesNotContain("ctl00$btnLogout", html);
            Assert.Contains("Asset.aspx", html);
        }

        [Fact]
        public void SignInShowsUserAndLogoutPanel_SignOutReturnsLoginPanel()
        {
            var browser = new Browser(site.Url).SignIn(SampleData.User, SampleData.Password);

            Assert.Contains(SampleData.User + " / " + SampleData.UserShortName, browser.Html);
            Assert.Contains("ctl00$btnLogout", browser.Html);
            Assert.DoesNotContain("ctl00$txtUsername", browser.Html);

            browser.PostBack(new Dictionary<string, string> { { "ctl00$btnLogout", "Logout" } });

            Assert.Contains("ctl00$txtUsername", browser.Html);
            Assert.DoesNotContain(SampleData.UserShortName, browser.Html);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            var browser = new Browser(site.Url).SignIn(SampleData.User, SampleData.Password + "x");

            Assert.Contains("alert('Username or Password incorrect')", browser.Html);
            Assert.Contains("ctl00$txtUsername", browser.Html);
        }

        [Fact]
        public void InactiveLoginIsRefused()
        {
            var browser = new Browser(site.Url).SignIn(SampleData.InactiveUser, SampleData.InactivePassword);

            Assert.Contains("Your login is currently inactive", browser.Html);
            Assert.Contains("ctl00$txtUsername", browser.Html);
        }

        [Fact]
        public void LoginWithoutPersonnelIsRefused()
        {
            var browser = new Browser(site.Url).SignIn(SampleData.UserWithoutPersonnel, SampleData.UserWithoutPersonnelPassword);

            Assert.Contains("have a staff / personnel record attached", browser.Html);
            Assert.Contains("ctl00$txtUsername", browser.Html);
        }

        [Fact]
        public void DocumentDownloadsWithItsFileName()
        {
            var browser = new Browser(site.Url);
            browser.Get("Document.aspx?ID=" + SampleData.DocumentId);

            Assert.Equal(200, browser.Status);
            Assert.Equal("application/octet-stream", browser.Headers["Content-Type"]);
            Assert.Contains("filename=" + SampleData.DocumentFileName, browser.Headers["Content-Disposition"]);
            Assert.Equal(SampleData.DocumentText, Encoding.UTF8.GetString(browser.Body));
        }

        [Fact]
        public void UnknownDocumentIsReported()
        {
            var browser = new Browser(site.Url);
            string html = browser.Get("Document.aspx?ID=no-such-document");

            Assert.StartsWith("Error, document not available", html);
        }

        [Fact]
        public void UnhandledErrorShowsErrorPage()
        {
            var browser = new Browser(site.Url);
            string html = browser.Get(SampleData.FailingRequest);

            Assert.Contains("Sorry, something went wrong.", html);
        }
    }
}
