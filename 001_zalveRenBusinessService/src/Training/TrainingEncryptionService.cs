using System;
using System.Security.Cryptography;
using System.Text;

namespace zalveRen.Business.Service.Training
{
    /// <summary>
    /// Training-site password helpers. Encrypt is the old, unsalted form that stored passwords may
    /// still hold: a SHA-256 digest of the UTF-8 text, Base64-encoded, so the same password always
    /// gives the same text. GetSalt makes the salt for the newer form (UserService.EncryptString
    /// with the salt as pass phrase).
    /// </summary>
    public static class TrainingEncryptionService
    {
        private const int SALTSIZE = 24;

        public static string Encrypt(string plainText)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(plainText)));
            }
        }

        /// <summary>
        /// A new random salt, Base64-encoded.
        /// </summary>
        public static string GetSalt()
        {
            byte[] salt = new byte[SALTSIZE];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            return Convert.ToBase64String(salt);
        }
    }
}
