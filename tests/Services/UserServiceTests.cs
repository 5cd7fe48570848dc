/*
 * Checks UserService against the sample users: admin sign-in with an out user id, lookups by
 * login, email and user id, and the show flags kept in the web user settings. Unknown users must
 * give an empty name, false or null rather than an exception. The "Database" collection keeps
 * these tests from running in parallel with other tests that share the stored data.
 */
using Xunit;
using zalveRen.Business.Service.User;

namespace zalveRen.Tests.Services
{
    [Collection("Database")]
    public class UserServiceTests
    {
        [Fact]
        public void AuthenticateUserAdmin_AcceptsOnlyAnAdminWithTheRightPassword()
        {
            var service = new UserService();
            string userId;
            // Succeeds only when login and password both match an admin; the out parameter then
            // carries that admin's user id.
            Assert.True(service.AuthenticateUserAdmin("svcadmin", "secret", out userId));
            Assert.Equal("SVCUSR000001", userId);
            Assert.False(service.AuthenticateUserAdmin("svcadmin", "wrong", out userId));
            // The right password on a login that is not an admin must still fail.
            Assert.False(service.AuthenticateUserAdmin("svcuser", "secret", out userId));
        }

        [Fact]
        public void LookupsOfAnUnknownUserGiveNoUser()
        {
            var service = new UserService();
            // An unknown login gives an empty string, not null, while GetByEmail gives null for an
            // unknown address.
            Assert.Equal("", service.GetPersonnelNameByUsername("nosuchlogin"));
            Assert.False(service.IsUserAdmin("nosuchlogin"));
            Assert.Null(service.GetByEmail("nobody@example.org"));
            Assert.False(service.IsUserAccountActive("NOSUCHUSER"));
            Assert.Equal("Dana Demo", service.GetPersonnelNameByUsername("demo"));
            Assert.Equal("USR001", service.GetByEmail("dana.demo@example.org").UserId);
        }

        [Fact]
        public void ShowFlags_ReadTheWebUserSettings()
        {
            var service = new UserService();
            Assert.True(service.GetShowAssetsByUserId("SVCUSR000001"));
            Assert.False(service.GetShowJobsByUserId("SVCUSR000001"));
            Assert.False(service.GetShowServiceHistoryByUserId("SVCUSR000001"));
            // An unknown user id reads as false rather than throwing.
            Assert.False(service.GetShowAssetsByUserId("NOSUCHUSER"));
        }
    }
}
