/*
 * Master page that shows a configured header and either a login panel or a logout panel with the
 * user name, and handles signing in and out. Login checks the entered credentials, then requires a
 * personnel record for the username that is not inactive and an active user account before it sets
 * a forms authentication cookie. Each failed check writes an alert script and returns without
 * setting the cookie. Login and logout both end by redirecting to the same raw URL, so the next
 * request's Page_Load redraws the panels from the new state.
 */
using zalveRen.Business.Service.Organisation;
using zalveRen.Business.Service.User;
using zalveRen.Core;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace zalveRen.SelmeZa.Master
{
    public partial class Main : MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            lblMainHeader.Text = CommonHelper.GetConfigSetting("MainHeader", "");

            //check to see if user is already logged in
            var SelmeZaSession = SelmeZaSessionService.GetCurrentSession();
            // With no current session nobody is signed in, so only the login panel shows and the
            // user name is cleared.
            if (SelmeZaSession == null)
            {
                pnlLogin.Visible = true;
                pnlLogout.Visible = false;
                lblUserName.Text = "";
            }
            else
            {
                pnlLogin.Visible = false;
                pnlLogout.Visible = true;

                // Example: login "jsmith" with an empty personnel short name shows "jsmith / No
                // Personnel Record".
                lblUserName.Text = SelmeZaSession.LoginName + " / " + (string.IsNullOrEmpty(SelmeZaSession.PersonnelShortName) ? "No Personnel Record" : SelmeZaSession.PersonnelShortName);
            }
        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            var UserService = new Business.Service.User.UserService();
            string UserAccountId;
            var actualUser = this.Server.HtmlEncode(txtUsername.Text);
            var actualPassword = this.Server.HtmlEncode(txtPassword.Text);

            // UserAccountId comes back through the out parameter and is only used by the
            // active-account check further down.
            if (UserService.AuthenticateUser(actualUser, actualPassword, out UserAccountId))
            {
                // Personnel is looked up by the typed username, not by the account id returned
                // above.
                var Personnel = new PersonnelService().GetPersonnelByUsername(Server.HtmlEncode(this.txtUsername.Text));

                if (Personnel == null)
                {
                    Response.Write("<script>alert('Your login doesn’t have a staff / personnel record attached and therefore is unable to be used. Please see your e-Quip administrator.');</script>");
                    return;
                }

                if (Personnel.Inactive == true)
                {
                    Response.Write("<script>alert('The Personnel Record attached to Your login is currently inactive. Please see your e-Quip administrator.');</script>");
                    return;
                }

                if (!UserService.IsUserAccountActive(UserAccountId))
                {
                    Response.Write("<script>alert('Your login is currently inactive. Please see your e-Quip administrator.');</script>");
                    return;
                }

                // Passing false gives a session-only cookie rather than a persistent one.
                FormsAuthentication.SetAuthCookie(Server.HtmlEncode(this.txtUsername.Text), false);
                // The redirect starts a fresh request, which carries the new cookie.
                Response.Redirect(Request.RawUrl);
            }
            else
            {
                Response.Write("<script>alert('Username or Password incorrect');</script>");
            }
        }

        protected void btnLogout_Click(object sender, EventArgs e)
        {
            FormsAuthentication.SignOut();
            // SignOut clears the authentication cookie, and Abandon also ends the server-side
            // session state.
            Session.Abandon();
            Response.Redirect(Request.RawUrl);
        }
    }
}
