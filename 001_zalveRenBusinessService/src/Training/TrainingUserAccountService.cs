/*
 * Handles training password resets: it stores a reset request keyed by a new GUID, emails a link
 * carrying that GUID, looks a request up by it and deletes it. SendPasswordResetRequest saves the
 * request before emailing, so a failed save throws before any mail is built. Each method opens its
 * own EquipContext, and every mail setting is read from configuration through CommonHelper.
 */
using System.Web;
using zalveRen.Business.Service.Setting;
using zalveRen.Core;
using zalveRen.Core.Training;
using zalveRen.Data;
using System;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Linq;

namespace zalveRen.Business.Service.Training
{
    public class TrainingUserAccountService
    {
        public static void SendPasswordResetRequest(string Email, string PersonnelId)
        {

            // RequestId is a new GUID string that becomes the Request query value in the emailed
            // link; RequestDate uses local time.
            BRINERIA_TrainingPasswordResetRequest PasswordRequest = new BRINERIA_TrainingPasswordResetRequest {RequestId = Guid.NewGuid().ToString(), RequestDate = DateTime.Now, PersonnelId = PersonnelId };

            EquipContext db = new EquipContext();


            db.BRINERIA_TrainingPasswordResetRequest.Add(PasswordRequest);            
            db.SaveChanges();

            // The link points at the site's configured address, not at the Host header the
            // request came with.
            string BaseUrl = CommonHelper.GetConfigSetting("PasswordResetBaseUrl", "");

            // Email the password reset link to the user
            EmailPasswordResetLink(BaseUrl, Email, PasswordRequest);

        }



        public static BRINERIA_TrainingPasswordResetRequest GetPasswordResetRequestViaId(string RequestId)
        {

            // Returns null for an unknown ID; the entity comes from a context that is not kept
            // afterwards.
            return new EquipContext().BRINERIA_TrainingPasswordResetRequest.Where(r => r.RequestId == RequestId).FirstOrDefault();

        }


        public static void DeleteResetRequest(BRINERIA_TrainingPasswordResetRequest Request)
        {
            EquipContext db = new EquipContext();

            // The request may come from another context, so it is attached to this new one before
            // Remove can mark it for deletion.
            db.BRINERIA_TrainingPasswordResetRequest.Attach(Request);
            db.BRINERIA_TrainingPasswordResetRequest.Remove(Request);
            db.SaveChanges();
        }


        /// <summary>
        ///  Emails the password reset link for the given request to the given address.
        /// </summary>
        /// <param name="BaseURL"></param>
        /// <param name="Email"></param>
        /// <param name="Request"></param>
        private static void EmailPasswordResetLink(string BaseURL, string Email, BRINERIA_TrainingPasswordResetRequest Request)
        {

            MicrositeSettingsService msService = new MicrositeSettingsService();

            string smtpServerName = CommonHelper.GetConfigSetting("SMTPServerName", "");
            string smtpEmail = CommonHelper.GetConfigSetting("SMTPFromEmail", "");
            string smtpPassword = CommonHelper.GetConfigSetting("SMTPPassword", "");
            // A missing port setting falls back to "0"; non-numeric text makes Convert.ToInt32
            // throw a FormatException, as ToBoolean does for text that is not a boolean.
            int smtpPort = Convert.ToInt32(CommonHelper.GetConfigSetting("SMTPPort", "0"));
            bool smtpEnableSSL = Convert.ToBoolean(CommonHelper.GetConfigSetting("SMTPEnableSSL", "true"));
            // The template is HTML-decoded before it is used as the HTML body.
            string smtpEmailBody = HttpUtility.HtmlDecode(CommonHelper.GetConfigSetting("SMTPEmailTemplate", ""));
            string smtpEmailSubject = CommonHelper.GetConfigSetting("SMTPEmailSubject", "");
                        

            using (MailMessage mail = new MailMessage())
            {
                mail.IsBodyHtml = true;
                // The configured SMTP address serves both as sender and as the login user name
                // below.
                mail.From = new MailAddress(smtpEmail, "e-Quip Job Logging");
                // A blank address adds no recipient, and with no recipients SmtpClient.Send
                // throws.
                if (!string.IsNullOrWhiteSpace(Email))
                {
                    mail.To.Add(new MailAddress(Email));
                }




                // Create Email Body
                mail.IsBodyHtml = true;

                mail.Subject = smtpEmailSubject;
                // Literal backslash-n sequences become <br/>, [DateTime] becomes the current local
                // time, and [PasswordResetLink] becomes the base URL followed by
                // /ResetPassword.aspx?Request= and the GUID.
                mail.Body = smtpEmailBody.Replace("\\n", "<br/>")
                    .Replace("[DateTime]", DateTime.Now.ToString()).Replace("[PasswordResetLink]", BaseURL + "/ResetPassword.aspx?Request="+ Request.RequestId);
                
                mail.BodyEncoding = UTF8Encoding.UTF8;
                mail.SubjectEncoding = UTF8Encoding.UTF8;

                using (SmtpClient smtp = new SmtpClient(smtpServerName, smtpPort))
                {
                    // Send runs synchronously, so an SMTP failure throws out of
                    // SendPasswordResetRequest after the request row has already been saved.
                    smtp.Credentials = new NetworkCredential(smtpEmail, smtpPassword);
                    smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                    smtp.EnableSsl = smtpEnableSSL;
                    smtp.Send(mail);
                }
            }


        }

        


    }
}
