/*
 * Simulates a request with TestRequest.Begin, then checks what each session service loads for that
 * login. The training session service resolves a login given either as an email address or as a
 * user name to a personnel record, user id and manager flag. TBSUserSessionService also fills in
 * user settings such as the asset explorer grid and the jobs flag.
 */
using Xunit;
using zalveRen.Business.Service.User;
using zalveRen.Tests.Support;

namespace zalveRen.Tests.Training
{
    [Collection("Database")]
    public class TrainingSessionTests
    {
        [Fact]
        public void TrainingSession_FindsPersonByEmailLogin()
        {
            // TestRequest.Begin has to run before GetCurrentSession, because the session is built
            // for the login of the current request.
            TestRequest.Begin("tom.trainee@example.org");
            var session = TrainingSessionService.GetCurrentSession();
            Assert.Equal("TRNPER000002", session.PersonnelId);
            Assert.Equal("Tom Trainee", session.PersonnelShortName);
            Assert.Equal("Ward 1 Bay A", session.LocationShortName);
            Assert.False(session.IsManager);
        }

        [Fact]
        public void TrainingSession_FindsManagerByUserLogin()
        {
            // A user name instead of an email address leads to the same kind of session, with the
            // user id filled in as well.
            TestRequest.Begin("trnmary");
            var session = TrainingSessionService.GetCurrentSession();
            Assert.Equal("TRNUSR000001", session.UserId);
            Assert.Equal("TRNPER000001", session.PersonnelId);
            Assert.True(session.IsManager);
        }

        [Fact]
        public void TBSUserSession_BuildsSessionOfSignedInUser()
        {
            TestRequest.Begin("trnmary");
            var session = TBSUserSessionService.GetCurrentSession();
            Assert.Equal("trnmary", session.LoginName);
            Assert.Equal("TRNUSR000001", session.UserId);
            Assert.Equal("Mary Manager", session.PersonnelShortName);
            // The session comes with an AssetExplorerGrid already set up, even though ShowJobs is
            // false for this user.
            Assert.NotNull(session.AssetExplorerGrid);
            Assert.False(session.ShowJobs);
        }
    }
}
