/*
 * Covers training microsite accounts: creating, updating, activating, removing and toggling them,
 * and listing them for managers. Passwords are checked in two ways: by encrypting the plain text
 * again with UserService.EncryptString and the stored salt, and by signing in through
 * AuthenticateTrainingMicrositeUser. Sign-in accepts an email address or a number such as T1001 as
 * the login. A further check confirms that older accounts without a salt, encrypted by
 * TrainingEncryptionService, still sign in.
 */
using System.Linq;
using Xunit;
using zalveRen.Business.Service.Organisation;
using zalveRen.Business.Service.Training;
using zalveRen.Business.Service.User;
using zalveRen.Core.Domain.Training;

namespace zalveRen.Tests.Training
{
    [Collection("Database")]
    public class TrainingUserTests
    {
        [Fact]
        public void UpdateTrainingUser_CreatesSaltedAccountAndSetsEmail()
        {
            // This single call creates the account with a salt and also writes the new email
            // address to the personnel record. The account it creates is active.
            TrainingService.UpdateTrainingUser("TRNPER000003", "tess.new@example.org", "Secret1", false, true);

            TrainingUser user = TrainingService.GetTrainingUserByPersonnelId("TRNPER000003");
            // Encrypting the same password with the stored salt must give the stored value, which
            // proves that the saved salt is the one used.
            Assert.Equal(UserService.EncryptString("Secret1", user.PasswordSalt), user.UserPassword);
            Assert.False(user.InActive);
            Assert.Equal("tess.new@example.org", new PersonnelService().GetPersonnelById("TRNPER000003").EMail);
            // Signing in with the new email address succeeds only with the right password.
            Assert.True(new UserService().AuthenticateTrainingMicrositeUser("tess.new@example.org", "Secret1"));
            Assert.False(new UserService().AuthenticateTrainingMicrositeUser("tess.new@example.org", "Secret2"));
        }

        [Fact]
        public void AuthenticateTrainingMicrositeUser_AcceptsOldUnsaltedPassword()
        {
            // This account has no PasswordSalt, and its password is encrypted by
            // TrainingEncryptionService.Encrypt, so sign-in must also accept a password stored
            // without a salt.
            TrainingService.CreateTrainingUser(new TrainingUser { TrainingUserId = "TRNTUS000001", PersonnelId = "TRNPER000001",
                UserPassword = TrainingEncryptionService.Encrypt("OldPass1") });

            Assert.True(new UserService().AuthenticateTrainingMicrositeUser("T1001", "OldPass1"));
            Assert.False(new UserService().AuthenticateTrainingMicrositeUser("T1001", "OldPass2"));
            // A login that matches no person fails even with a correct password.
            Assert.False(new UserService().AuthenticateTrainingMicrositeUser("nobody@example.org", "OldPass1"));
        }

        [Fact]
        public void UpdateTrainingUserPassword_ReplacesPasswordWithStoredSalt()
        {
            // The salt is made beforehand so the test can check that the password change keeps it.
            string salt = TrainingEncryptionService.GetSalt();
            TrainingService.CreateTrainingUser(new TrainingUser { TrainingUserId = "TRNTUS000006", PersonnelId = "TRNPER000006",
                PasswordSalt = salt, UserPassword = UserService.EncryptString("First1", salt) });

            TrainingService.UpdateTrainingUserPassword("TRNPER000006", "Second2", false);

            // The salt stays the same and only the encrypted password changes, so the new password
            // signs in and the old one no longer does.
            Assert.Equal(salt, TrainingService.GetTrainingUserByPersonnelId("TRNPER000006").PasswordSalt);
            Assert.True(new UserService().AuthenticateTrainingMicrositeUser("paul.password@example.org", "Second2"));
            Assert.False(new UserService().AuthenticateTrainingMicrositeUser("paul.password@example.org", "First1"));
        }

        [Fact]
        public void ActivateUsers_ActivatesActiveGroupMembersOnly()
        {
            // After the call, TRNPER000002's account is active, while TRNPER000004's account stays
            // inactive.
            TrainingService.ActivateUsers();

            Assert.False(TrainingService.GetTrainingUserByPersonnelId("TRNPER000002").InActive);
            Assert.True(TrainingService.GetTrainingUserByPersonnelId("TRNPER000004").InActive);
        }

        [Fact]
        public void RemoveTrainingUser_DeletesAccount()
        {
            TrainingService.CreateTrainingUser(new TrainingUser { TrainingUserId = "TRNTUS000009", PersonnelId = "TRNPER000009" });
            Assert.NotNull(TrainingService.GetTrainingUserByPersonnelId("TRNPER000009"));

            // The account passed for removal carries only a PersonnelId, and that is enough to
            // find and delete it.
            TrainingService.RemoveTrainingUser(new TrainingUser { PersonnelId = "TRNPER000009" });

            Assert.Null(TrainingService.GetTrainingUserByPersonnelId("TRNPER000009"));
        }

        [Fact]
        public void SetInactiveStateTrainingUser_TogglesGivenState()
        {
            TrainingService.CreateTrainingUser(new TrainingUser { TrainingUserId = "TRNTUS000008", PersonnelId = "TRNPER000008", InActive = false });
            TrainingUser user = TrainingService.GetTrainingUserByPersonnelId("TRNPER000008");

            // The call flips the state of the account it is given, so an account created active
            // becomes inactive.
            TrainingService.SetInactiveStateTrainingUser(user);

            Assert.True(TrainingService.GetTrainingUserByPersonnelId("TRNPER000008").InActive);
        }

        [Fact]
        public void Lists_GiveAccountsAndTheirStatus()
        {
            Assert.Contains(TrainingService.GetAllTrainingUsers(), u => u.TrainingUserId == "TRNTUS000007");
            // The spaces around the id show that the lookup by personnel id still finds the
            // account when the id has surrounding whitespace.
            Assert.Equal("TRNTUS000004", TrainingService.GetTrainingUserByPersonnelId(" TRNPER000004 ").TrainingUserId);
            var ian = TrainingService.GetAllTrainingUserManagement().Single(m => m.PersonnelId == "TRNPER000004");
            Assert.Equal("T1004", ian.ESRNumber);
            Assert.True(ian.TrainingAccountStatus);
            // IsTrainingUserActive takes the same kinds of login as sign-in: a number such as
            // T1007, or an email address.
            Assert.True(new UserService().IsTrainingUserActive("T1007"));
            Assert.False(new UserService().IsTrainingUserActive("ian.inactive@example.org"));
        }

        [Fact]
        public void GetAllTrainingUsersInCompGroups_GivesAccountsInManagedGroups()
        {
            var people = TrainingService.GetAllTrainingUsersInCompGroups("TRNPER000001").Select(u => u.PersonnelId).OrderBy(p => p);
            Assert.Equal(new[] { "TRNPER000002", "TRNPER000004" }, people);
            // A person who is not responsible for any group gets an empty list, not null.
            Assert.Empty(TrainingService.GetAllTrainingUsersInCompGroups("TRNPER000002"));
        }

        [Fact]
        public void IsTrainingManager_TrueOnlyForResponsiblePerson()
        {
            Assert.True(TrainingService.IsTrainingManager("TRNPER000001"));
            Assert.False(TrainingService.IsTrainingManager("TRNPER000002"));
        }

        [Fact]
        public void IsTrainingSuperUser_ReadsSettingIgnoringCase()
        {
            // TRNBOSS and trnadmin both count as super users even though their case differs, while
            // trnmary, a manager, does not.
            Assert.True(UserService.IsTrainingSuperUser("TRNBOSS"));
            Assert.True(UserService.IsTrainingSuperUser("trnadmin"));
            Assert.False(UserService.IsTrainingSuperUser("trnmary"));
        }
    }
}
