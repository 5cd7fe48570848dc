// Test support: a web request context for services that read HttpContext.Current (session, signed-in
// user, server variables), made without a web server.
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;

namespace zalveRen.Tests.Support
{
    public static class TestRequest
    {
        /// <summary>
        /// Makes HttpContext.Current a plain http request to host with an empty in-process session,
        /// signed in as userName.
        /// </summary>
        public static HttpContext Begin(string userName, string host = "training.example.org")
        {
            KeepTestConfiguration();
            var context = new HttpContext(new WorkerRequest(host));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test",
                new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true,
                HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            context.User = new GenericPrincipal(new GenericIdentity(userName), new string[0]);
            HttpContext.Current = context;
            return context;
        }

        /// <summary>
        /// Mono's System.Web puts its web configuration system (reading a web.config) in place the first
        /// time it is used, by HtmlEncode or a request; this starts it once and then puts a configuration
        /// system of the test assembly's own file back, so settings stay those of App.config.
        /// </summary>
        public static void KeepTestConfiguration()
        {
            lock (typeof(TestRequest))
            {
                if (kept) return;
                HttpUtility.HtmlEncode("<");
                new HttpContext(new WorkerRequest("localhost"));
                Type clientSystem = typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
                typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)
                    .SetValue(null, Activator.CreateInstance(clientSystem, true));
                kept = true;
            }
        }

        private static bool kept;

        private class WorkerRequest : SimpleWorkerRequest
        {
            private readonly string host;

            public WorkerRequest(string host) : base("/", Path.GetTempPath(), "Default.aspx", "", new StringWriter())
            {
                this.host = host;
            }

            public override string GetServerVariable(string name)
            {
                return name == "HTTPS" ? "off" : base.GetServerVariable(name);
            }

            public override string GetKnownRequestHeader(int index)
            {
                return index == HeaderHost ? host : base.GetKnownRequestHeader(index);
            }
        }
    }
}
