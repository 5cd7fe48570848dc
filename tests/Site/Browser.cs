// Test support: a browser-like client for the site. Keeps cookies, follows redirects, and posts a page
// back with its hidden fields (__VIEWSTATE, __EVENTVALIDATION, ...) as a WebForms browser does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace zalveRen.Tests.Site
{
    public class Browser
    {
        /// <summary>
        /// Every request this browser sends uses this container. A cookie set by one response, such
        /// as the sign-in cookie, therefore goes with later requests, and tests can copy these
        /// cookies into other clients.
        /// </summary>
        public CookieContainer Cookies { get; } = new CookieContainer();
        private readonly Uri baseUri;

        /// <summary>An input tag: a quoted value may hold a '>' (a sub-list's links), so it ends at the first '>' outside quotes.</summary>
        private const string InputTag = "<input(?:\"[^\"]*\"|[^\">])*>";

        public Browser(string url)
        {
            baseUri = new Uri(url);
        }

        /// <summary>
        /// These five properties describe the last response and are replaced by each Send. PostBack
        /// reads Html and Address, so a page must be loaded before it is called.
        /// </summary>
        public string Html { get; private set; }
        public Uri Address { get; private set; }
        public int Status { get; private set; }
        public byte[] Body { get; private set; }
        public WebHeaderCollection Headers { get; private set; }

        public string Get(string path)
        {
            // The path is resolved against the base address by Uri rules, so a path without a
            // leading slash replaces the base address's last segment.
            return Send(new Uri(baseUri, path), null);
        }

        /// <summary>Signs in on the home page's sign-in panel.</summary>
        public Browser SignIn(string user, string password)
        {
            // Loads the page first so that PostBack has its hidden fields and an address to post
            // to.
            Get("Default.aspx");
            // Posting btnLogin's value makes WebForms treat the post as a click on that button.
            PostBack(new Dictionary<string, string> { { "ctl00$txtUsername", user }, { "ctl00$txtPassword", password }, { "ctl00$btnLogin", "Login" } });
            return this;
        }

        /// <summary>Posts the current page back with its hidden fields plus the given fields.</summary>
        public string PostBack(IDictionary<string, string> fields)
        {
            // Hidden inputs are gathered first, then the given fields overwrite any entry with the
            // same name.
            var form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, InputTag))
            {
                string name = Attribute(input.Value, "name");
                // Only hidden inputs are copied; visible fields must come from the caller, for
                // example through Fields().
                if (name != null && Attribute(input.Value, "type") == "hidden")
                    form[name] = Attribute(input.Value, "value") ?? "";
            }
            foreach (var field in fields)
                form[field.Key] = field.Value;
            // Keys and values are URL-encoded, so "Pump & stand" is sent as "Pump+%26+stand" and
            // its ampersand does not split the field.
            string body = string.Join("&", form.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)));
            // Posts to the address the last response came from, after any redirects, not to the
            // path first requested.
            return Send(Address, body);
        }

        /// <summary>
        /// What the page's visible fields post as they stand: text inputs, ticked check boxes, the
        /// selected (or else first) option of each select, and text areas.
        /// </summary>
        public Dictionary<string, string> Fields()
        {
            var fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, InputTag))
            {
                string type = Attribute(input.Value, "type"), name = Attribute(input.Value, "name");
                // A check box counts only when its tag contains "checked". Submit inputs are left
                // out, so the caller decides which button posts.
                if (name != null && type != "hidden" && type != "submit" && (type != "checkbox" || input.Value.Contains("checked")))
                    fields[name] = type == "checkbox" ? "on" : Attribute(input.Value, "value") ?? "";
            }
            foreach (Match select in Regex.Matches(Html, "<select[^>]*name=\"([^\"]*)\"[^>]*>([\\s\\S]*?)</select>"))
            {
                // Matches only when "selected" comes right before "value"; otherwise the first
                // option that has a value is taken.
                Match option = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                if (!option.Success)
                    option = Regex.Match(select.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
                // A select with no option that has a value posts an empty string.
                fields[HttpUtility.HtmlDecode(select.Groups[1].Value)] = option.Success ? HttpUtility.HtmlDecode(option.Groups[1].Value) : "";
            }
            // A single line break right after the opening tag is dropped before the text is
            // decoded.
            foreach (Match area in Regex.Matches(Html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>\\r?\\n?([\\s\\S]*?)</textarea>"))
                fields[HttpUtility.HtmlDecode(area.Groups[1].Value)] = HttpUtility.HtmlDecode(area.Groups[2].Value);
            return fields;
        }

        private string Send(Uri uri, string formBody)
        {
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.CookieContainer = Cookies;
            // Redirects are followed, so Address ends on the final page rather than on the one
            // requested.
            request.AllowAutoRedirect = true;
            request.Timeout = 120000;
            if (formBody != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] bytes = Encoding.UTF8.GetBytes(formBody);
                using (var stream = request.GetRequestStream())
                    stream.Write(bytes, 0, bytes.Length);
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                // Error statuses such as 500 raise a WebException. Taking its response keeps the
                // error page in Html and Status; failures with no response still throw.
                response = (HttpWebResponse)e.Response;
            }
            using (response)
            using (var memory = new MemoryStream())
            {
                // The body is buffered once, so it can be kept as raw bytes in Body and also
                // decoded into Html.
                response.GetResponseStream().CopyTo(memory);
                Body = memory.ToArray();
                Status = (int)response.StatusCode;
                Headers = response.Headers;
                Address = response.ResponseUri;
            }
            // The bytes are decoded as UTF-8 whatever charset the response declares.
            Html = Encoding.UTF8.GetString(Body);
            return Html;
        }

        private static string Attribute(string tag, string name)
        {
            // The name must follow whitespace and its value must be in double quotes, so "name"
            // does not match inside "data-name". The value is HTML-decoded, and a missing
            // attribute gives null.
            var match = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return match.Success ? HttpUtility.HtmlDecode(match.Groups[1].Value) : null;
        }
    }
}
