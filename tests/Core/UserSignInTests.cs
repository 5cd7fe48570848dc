using Xunit;
using zalveRen.Business.Service.User;

namespace zalveRen.Tests.Core
{
    /// <summary>
    /// The site sign-in (Main.Master) compares the typed password, encoded in the short form keyed
    /// on the login's length, with the stored one; the encoding is private, so it is reached through
    /// the sign-in and the seeded users of Database/30_services.sql.
    /// </summary>
    [Collection("Database")]
    public class UserSignInTests
    {
        [Fact]
        public void ShortFormPasswordSignsInItsUserOnly()
        {
            var service = new UserService();
            string userId;

            Assert.True(service.AuthenticateUser("svcuser", "secret", out userId));
            Assert.Equal("SVCUSR000002", userId);
            Assert.False(service.AuthenticateUser("svcuser", "Secret", out userId));
            Assert.False(service.AuthenticateUser("nobody", "secret", out userId));
            Assert.Equal("", userId);
        }
    }
}
