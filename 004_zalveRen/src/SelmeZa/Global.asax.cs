/*
 * Application-wide hooks: startup work runs once through AppStart, each request gets the en-GB
 * culture, and unhandled page errors are sent to the error page.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Web;
using zalveRen.Business.Service.Error;

namespace zalveRen.SelmeZa
{
    public class Global : HttpApplication
    {

        protected void Application_Start(object sender, EventArgs e)
        {
            zalveRen.Business.AppStart.OnAppStart();
        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            // Only CurrentCulture is set, so formatting and parsing of dates and numbers on this
            // thread follow en-GB, with day-before-month date order, while the UI culture is left
            // unchanged.
            var culture = new CultureInfo("en-GB");
            Thread.CurrentThread.CurrentCulture = culture;

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        void Application_Error(object sender, EventArgs e)
        {
            var exc = Server.GetLastError();

            // Only page exceptions wrapped as HttpUnhandledException with an inner cause are
            // transferred; the true argument keeps the form and query values for ErrorPage.aspx.
            if (exc is HttpUnhandledException && exc.InnerException != null)
            {
                exc = new Exception(exc.InnerException.Message);
                Server.Transfer("ErrorPage.aspx?handler=Application_Error%20-%20Global.asax", true);
            }

        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }

    }
}
