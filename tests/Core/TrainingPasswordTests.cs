using Xunit;
using zalveRen.Business.Service.Training;
using zalveRen.Business.Service.User;

namespace zalveRen.Tests.Core
{
    public class TrainingPasswordTests
    {
        [Fact]
        public void StoredFormsMatchOnlyTheSamePassword()
        {
            // Sign-in compares a fresh encoding with the stored one, in the old unsalted form or
            // in the salted form that UpdateTrainingUser stores.
            Assert.Equal(TrainingEncryptionService.Encrypt("Secret1"), TrainingEncryptionService.Encrypt("Secret1"));
            Assert.NotEqual(TrainingEncryptionService.Encrypt("Secret1"), TrainingEncryptionService.Encrypt("Secret2"));

            string salt = TrainingEncryptionService.GetSalt();
            string stored = UserService.EncryptString("Secret1", salt);
            Assert.NotEqual("", stored);
            Assert.Equal(stored, UserService.EncryptString("Secret1", salt));
            Assert.NotEqual(stored, UserService.EncryptString("Secret2", salt));
            Assert.NotEqual(salt, TrainingEncryptionService.GetSalt());
            Assert.NotEqual(stored, UserService.EncryptString("Secret1", TrainingEncryptionService.GetSalt()));
        }
    }
}
