/*
 * Runs the password reset flow from start to finish. A reset request is stored and mailed, the
 * request id is read from the link in the captured mail, and that id is looked up and then
 * deleted. The SmtpSink class fixture collects the outgoing mail so the test can read the message
 * text.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using zalveRen.Business.Service.Training;
using zalveRen.Tests.Support;

namespace zalveRen.Tests.Training
{
    [Collection("Database")]
    public class PasswordResetTests : IClassFixture<SmtpSink>
    {
        private readonly SmtpSink sink;

        public PasswordResetTests(SmtpSink sink)
        {
            this.sink = sink;
        }

        [Fact]
        public void SendPasswordResetRequest_StoresRequestAndMailsItsLink()
        {
            // The request came in under another host name; the link names the configured site.
            TestRequest.Begin("", "intranet.example.org");
            TrainingUserAccountService.SendPasswordResetRequest("tom.trainee@example.org", "TRNPER000002");

            // Single fails if the recipient's mail was sent zero times or more than once.
            string mail = sink.Messages().Single(m => m.Contains("X-RcptTo: tom.trainee@example.org"));
            // The group of 36 hex digits and hyphens is the id that is looked up below. The whole
            // mail is passed as the failure message, so a failed match shows what was actually
            // sent.
            Match link = Regex.Match(mail, @"http://training\.example\.org/ResetPassword\.aspx\?Request=([0-9a-f-]{36})");
            Assert.True(link.Success, mail);
            var request = TrainingUserAccountService.GetPasswordResetRequestViaId(link.Groups[1].Value);
            Assert.Equal("TRNPER000002", request.PersonnelId);

            // After deletion the same id looks up to null, not to a stale request.
            TrainingUserAccountService.DeleteResetRequest(request);
            Assert.Null(TrainingUserAccountService.GetPasswordResetRequestViaId(link.Groups[1].Value));
        }
    }
}
