using System.Linq;
using Xunit;
using zalveRen.Business.Service.User;
using zalveRen.Core.Data;

namespace zalveRen.Tests.Services
{
    [Collection("Database")]
    public class UserServiceTests
    {
        [Fact]
        public void GetById_IgnoresSurroundingSpaces()
        {
            Assert.Equal("svcadmin", new UserService().GetById(" SVCUSR000001 ").LoginName);
        }

        [Fact]
        public void GetByEmail_FindsTheUserOfThatPerson()
        {
            Assert.Equal("SVCUSR000001", new UserService().GetByEmail("ada.lovelace@example.org").UserId);
        }

        [Fact]
        public void GetAllUsers_ListsUsers()
        {
            Assert.Contains(new UserService().GetAllUsers().Rows.Cast<System.Data.DataRow>(), r => r["LoginName"].ToString() == "svcuser");
        }

        [Fact]
        public void FillAllUsers_FillsTheGivenTable()
        {
            var table = new dsEquip.UserDataTable();
            new UserService().FillAllUsers(table);
            Assert.Contains(table.Rows.Cast<System.Data.DataRow>(), r => r["UserId"].ToString() == "SVCUSR000001");
        }

        [Fact]
        public void GetPersonnelIdByUsername_ReadsTheLinkedPersonnel()
        {
            Assert.Equal("SVCPER000003", new UserService().GetPersonnelIdByUsername("svcuser"));
        }

        [Fact]
        public void IsUserAdmin_ReadsTheAdminFlag()
        {
            var service = new UserService();
            Assert.True(service.IsUserAdmin("svcadmin"));
            Assert.False(service.IsUserAdmin("svcuser"));
        }

        [Fact]
        public void AuthenticateUserAdmin_AcceptsOnlyAnAdminWithTheRightPassword()
        {
            var service = new UserService();
            string userId;
            Assert.True(service.AuthenticateUserAdmin("svcadmin", "secret", out userId));
            Assert.Equal("SVCUSR000001", userId);
            Assert.False(service.AuthenticateUserAdmin("svcadmin", "wrong", out userId));
            Assert.False(service.AuthenticateUserAdmin("svcuser", "secret", out userId));
        }

        [Fact]
        public void ShowFlags_ReadTheWebUserSettings()
        {
            var service = new UserService();
            Assert.True(service.GetShowAssetsByUserId("SVCUSR000001"));
            Assert.False(service.GetShowJobsByUserId("SVCUSR000001"));
            Assert.False(service.GetShowServiceHistoryByUserId("SVCUSR000001"));
            Assert.False(service.GetShowAssetsByUserId("NOSUCHUSER"));
        }

        [Fact]
        public void LDAPAuthentication_RefusedByTheSignInService()
        {
            Assert.False(new UserService().LDAPAuthentication("ada", "secret"));
        }
    }
}
