/*
 * Looks up users and checks their credentials against several stores and hashing schemes. Lookups
 * go through an Entity Framework context and two typed table adapters created per instance. The
 * panel-flag methods keep rows in an in-memory table on the instance, so later calls on the same
 * instance can skip the query. Passwords are checked by recomputing a value from the supplied
 * password with SimpleEncrypt or EncryptString and comparing it with the stored one, while LDAP
 * and training-site logins follow their own paths.
 */
using System;
using System.Linq;
using System.Text;

using zalveRen.Core;
using zalveRen.Core.Domain.User;
using zalveRen.Core.Domain.Organisation;
using zalveRen.Core.Domain.Setting;
using zalveRen.Data;
using zalveRen.Core.Security;
using zalveRen.Core.Ixveren;
using System.Security.Cryptography;
using System.IO;
using zalveRen.Core.Training;
using zalveRen.Core.Data;
using dsEquipTableAdapters = zalveRen.Core.Data.dsEquipTableAdapters;
using System.Configuration;
using zalveRen.Core.Domain.Training;
using zalveRen.Business.Service.Organisation;
using zalveRen.Business.Service.Training;
using zalveRen.Business.Service.Setting;

namespace zalveRen.Business.Service.User
{
    public class UserService
    {

        private EquipContext equipContext;
        private dsEquipTableAdapters.UserTableAdapter equipUserAdapter;
        private dsEquip.UserDataTable equipUserTable;


        private dsEquipTableAdapters.BRINERIA_UserTableAdapter webUserAdapter;
        /// <summary>
        /// Rows loaded by GetBRINERIAUserRowById stay in this table for the instance's lifetime and
        /// are found by key on later calls.
        /// </summary>
        private dsEquip.BRINERIA_UserDataTable webUserTable;

        // This constant is used to determine the keysize of the encryption algorithm in bits.
        // We divide this by 8 within the code below to get the equivalent number of bytes.
        private const int KEYSIZE = 256;
        /// <summary>
        /// Used as the cipher's IV after UTF-8 encoding; its 16 characters give the 16 bytes that a
        /// 128-bit block needs. Because it is fixed, equal inputs encrypt to equal output, which
        /// the password comparisons rely on.
        /// </summary>
        private const string INITVECTOR = "B1EA3870-905B-42";

        /// <summary>
        /// Splits the TrainingSuperUser setting on commas and semicolons and compares lowercased
        /// entries, e.g. "Adm1;adm2" matches "ADM2"; entries are not trimmed, so "a, b" does not
        /// match "b".
        /// </summary>
        public static bool IsTrainingSuperUser(string username)
        {
            return CommonHelper.GetConfigSetting("TrainingSuperUser", "").ToLower().Split(new char[] { ',', ';' }).Contains(username.ToLower());

        }

        /// <summary>
        /// Both adapters take their connection string from the EquipConnectionString entry, so that
        /// entry must exist or construction fails.
        /// </summary>
        public UserService()
        {
            equipContext = new EquipContext();

            equipUserAdapter = new dsEquipTableAdapters.UserTableAdapter();
            equipUserAdapter.Connection.ConnectionString = ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;
            equipUserTable = new dsEquip.UserDataTable();

            webUserAdapter = new dsEquipTableAdapters.BRINERIA_UserTableAdapter();
            webUserAdapter.Connection.ConnectionString = ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;
            webUserTable = new dsEquip.BRINERIA_UserDataTable();
        }


        /// <summary>
        /// Returns an empty string, not null, when the login or its personnel record is missing.
        /// </summary>
        public string GetPersonnelNameByUsername(string username)
        {
            return equipContext.User.AsNoTracking().FirstOrDefault(t => t.LoginName == username)?.Personnel?.PersonnelShortName ?? "";
        }

        public bool IsUserAdmin(string loginName)
        {

            return equipContext.User.AsNoTracking().FirstOrDefault(t => t.LoginName == loginName)?.IsUserAdmin ?? false;

        }

        public string GetUserId(string loginName)
        {

            return equipContext.User.AsNoTracking().FirstOrDefault(t => t.LoginName == loginName)?.UserId ?? null;

        }

        public zalveRen.Core.Domain.User.User GetByUsername(string username)
        {
            return equipContext.User.AsNoTracking().FirstOrDefault(t => t.LoginName == username);
        }

        /// <summary>
        /// Trims both the stored UserId and the argument, so a padded id such as "42  " matches
        /// "42".
        /// </summary>
        public zalveRen.Core.Domain.User.User GetById(string id)
        {
            return equipContext.User.AsNoTracking().FirstOrDefault(t => t.UserId.Trim() == id.Trim());
        }

        /// <summary>
        /// Runs two queries: the first personnel with this exact e-mail, then the first user linked
        /// to that personnel; null if either step finds nothing.
        /// </summary>
        public zalveRen.Core.Domain.User.User GetByEmail(string email)
        {

            Personnel person = equipContext.Personnel.AsNoTracking().FirstOrDefault(p => p.EMail == email);
            if (person == null)
                return null;
            return equipContext.User.AsNoTracking().FirstOrDefault(t => t.PersonnelId == person.PersonnelId);
        }


        public dsEquip.UserDataTable GetAllUsers()
        {
            return equipUserAdapter.Get();
        }

        public void FillAllUsers(dsEquip.UserDataTable table)
        {
            equipUserAdapter.Fill(table);
        }

        public string GetPersonnelIdByUsername(string username)
        {
            return equipUserAdapter.GetPersonnelId(username);
        }


        /// <summary>
        /// Checks the instance's cached table first and queries only on a miss; a missing row or a
        /// null ShowAssets column both give false.
        /// </summary>
        public bool GetShowAssetsByUserId(string userId)
        {
            dsEquip.BRINERIA_UserRow userRow = webUserTable.FindByUserId(userId);

            if (userRow == null)
            {
                userRow = GetBRINERIAUserRowById(userId);
                if (userRow == null)
                {
                    return false;
                }
            }

            return (!(userRow.IsShowAssetsNull()) && userRow.ShowAssets);
        }

        /// <summary>
        /// Same lookup as GetShowAssetsByUserId, reading ShowJobs.
        /// </summary>
        public bool GetShowJobsByUserId(string userId)
        {
            dsEquip.BRINERIA_UserRow userRow = webUserTable.FindByUserId(userId);

            if (userRow == null)
            {
                userRow = GetBRINERIAUserRowById(userId);
                if (userRow == null)
                {
                    return false;
                }
            }

            return (!(userRow.IsShowJobsNull()) && userRow.ShowJobs);
        }

        /// <summary>
        /// Same lookup as GetShowAssetsByUserId, reading ShowServiceHistory.
        /// </summary>
        public bool GetShowServiceHistoryByUserId(string userId)
        {
            dsEquip.BRINERIA_UserRow userRow = webUserTable.FindByUserId(userId);

            if (userRow == null)
            {
                userRow = GetBRINERIAUserRowById(userId);
                if (userRow == null)
                {
                    return false;
                }
            }

            return (!(userRow.IsShowServiceHistoryNull()) && userRow.ShowServiceHistory);
        }

        /// <summary>
        /// FillByUserId loads matching rows into the shared table and returns the count; only
        /// exactly one row counts as found, so zero or duplicate rows give null.
        /// </summary>
        private dsEquip.BRINERIA_UserRow GetBRINERIAUserRowById(string userId)
        {
            if (webUserAdapter.FillByUserId(webUserTable, userId) == 1)
                return webUserTable.FindByUserId(userId);
            else
                return null;
        }


        /// <summary>
        /// username may be an e-mail or an employee number: e-mail is tried first, then employee
        /// number, and the first personnel found decides which training account is checked.
        /// </summary>
        public bool AuthenticateTrainingMicrositeUser(string username, string password)
        {
            PersonnelService personnelService = new PersonnelService();
            Personnel personnel = personnelService.GetPersonnelByEmail(username);

            if (personnel == null)
                personnel = personnelService.GetPersonnelByEmployeeNumber(username);

            if (personnel == null)
                return false;

            // Two stored formats are then tried in turn: the older TrainingEncryptionService
            // value, then EncryptString with the account's PasswordSalt as the pass phrase.
            TrainingUser trainingUser = TrainingService.GetTrainingUserByPersonnelId(personnel.PersonnelId);

            if (trainingUser == null)
                return false;

            //check if password is encrypted the old way
            if (TrainingEncryptionService.Encrypt(password) == trainingUser.UserPassword)
                return true;

            //check if password is encrypted the new way using salt
            if (UserService.EncryptString(password, trainingUser.PasswordSalt) == trainingUser.UserPassword)
                return true;

            return false;
        }

        /// <summary>
        /// Uses its own tracking context and trims both ids; an unknown id counts as inactive,
        /// while a null Inactive column counts as active.
        /// </summary>
        public bool IsUserAccountActive(string UserId)
        {
            var eContext = new EquipContext();
            var user = eContext.User.FirstOrDefault(u => u.UserId.Trim() == UserId.Trim());
            return user != null && !(user.Inactive ?? false);
        }

        /// <summary>
        /// equipUserId is filled as soon as the login exists, even when the password then fails, so
        /// callers must rely on the return value. Two stored forms are accepted: SimpleEncrypt
        /// seeded with the username length, and EncryptString keyed by the upper-cased username.
        /// </summary>
        public bool AuthenticateUser(string username, string password, out string equipUserId)
        {
            equipUserId = "";

            zalveRen.Core.Domain.User.User user = GetByUsername(username);

            if (user != null)
            {

                equipUserId = user.UserId;

                if (SimpleEncrypt(password, username.Length) == user.Password)
                    return true;

                if (EncryptString(password, username.ToUpper()) == user.Password)
                    return true;

            }

            return false;
        }

        /// <summary>
        /// Uses the same two password checks as AuthenticateUser, but either one succeeds only when
        /// IsUserAdmin is true; a null flag fails, and equipUserId is again set for any existing
        /// login.
        /// </summary>
        public bool AuthenticateUserAdmin(string username, string password, out string equipUserId)
        {
            equipUserId = "";

            zalveRen.Core.Domain.User.User user = GetByUsername(username);

            if (user != null)

            {
                equipUserId = user.UserId;

                if (SimpleEncrypt(password, username.Length) == user.Password)
                    if (user.IsUserAdmin == true) //verify admin
                        return true;

                if (EncryptString(password, username.ToUpper()) == user.Password)
                    if (user.IsUserAdmin == true) //verify admin
                        return true;

            }

            return false;
        }

        /// <summary>
        /// The server address comes from the LdapServerAddress option; a missing row or a blank
        /// address returns false without contacting any server.
        /// </summary>
        public bool LDAPAuthentication(string username, string password)
        {
            IP2Option ldapIp2Option = IP2OptionService.GetIP2OptionByOptionName(IP2OptionType.LdapServerAddress);

            if (ldapIp2Option == null)
                return false;

            if (string.IsNullOrEmpty(ldapIp2Option.StringValue))
                return false;

            if (LdapAuthentication.IsAuthenticated(ldapIp2Option.StringValue, username, password))
                return true;

            return false;
        }

        /// <summary>
        /// Returns true only when a row matches by e-mail or ESR number and its
        /// TrainingAccountStatus is false; no matching row, or a true or null status, gives false.
        /// </summary>
        public bool IsTrainingUserActive(string login)
        {
            return !(equipContext.BRINERIA_TrainingUserManagement.FirstOrDefault(p => p.EMail == login || p.ESRNumber == login)?.TrainingAccountStatus ?? true);
        }

        /// <summary>
        /// Simple encryption algorithm, based on 
        /// the idea of having a cumultive encryption
        /// key.
        /// </summary>
        /// <param name="PlainText"></param>
        /// <param name="Seed"></param>
        /// <returns></returns>
        private static string SimpleEncrypt(string PlainText, int Seed)
        {
            // Sums each character code times Seed raised to its 1-based position, e.g. "ab" with
            // Seed 3 gives 97*3 + 98*9 = 1173, formatted as "1173"; Seed 0 gives "0" for any text.
            double key = 0;
            for (int i = 0; i < PlainText.Length; i++)
            {
                double ascii = PlainText[i] * Math.Pow(Seed, i + 1);
                key += ascii;
            }

            return String.Format("{0:F0}", key);
        }

        /// <summary>
        /// This function encrypts a string given a password (strong encryption).
        /// </summary>
        /// <param name="PlainText">The word to encrypt</param>
        /// <param name="PassPhrase">The password to use for encryption</param>
        public static string EncryptString(string PlainText, string PassPhrase)
        {
            try
            {

                byte[] init_vector = System.Text.Encoding.UTF8.GetBytes(INITVECTOR);
                byte[] plain_text_bytes = System.Text.Encoding.UTF8.GetBytes(PlainText);

                // Generate the key from the pass phrase
                PasswordDeriveBytes password = new PasswordDeriveBytes(PassPhrase, null);

                // KEYSIZE / 8 = 32 bytes, a 256-bit key derived from the pass phrase with a null
                // salt, so a given pass phrase yields the same key each time.
                byte[] keyBytes = password.GetBytes(KEYSIZE / 8);

                // Create uninitialized Rijndael encryption object
                RijndaelManaged symmetricKey = new RijndaelManaged();

                // It is reasonable to set encryption mode to Cipher Block Chaining
                symmetricKey.Mode = CipherMode.CBC;

                ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, init_vector);

                MemoryStream ms = new MemoryStream();

                //  cryptographic stream
                //   create CryptoStream
                CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);

                cs.Write(plain_text_bytes, 0, plain_text_bytes.Length);
                cs.FlushFinalBlock(); // apply padding according to padding mode

                // Read after FlushFinalBlock so that the padded last block is included; the Base64
                // result is what gets compared with stored passwords.
                byte[] cipherTextBytes = ms.ToArray();
                ms.Close();
                cs.Close();
                return Convert.ToBase64String(cipherTextBytes); ;

            }
            catch (Exception)
            {
                // Any failure during encryption returns an empty string instead of throwing.
                return "";
            }
        }
    }
}
