/*
 * Reads and writes training needs analysis records, training users and TNA report data, mostly by
 * calling stored procedures with positional parameters. Every method is static and opens its own
 * EquipContext, which is disposed before the method returns, so no state is kept between calls.
 * Record and user writes build a command string and a matching list of SqlParameter objects in the
 * same order. Report methods instead pass named Parameter lists to DataHelper.ExecuteDataSet and
 * return the DataSet unchanged. Training user writes look up the existing row by personnel id
 * first and reuse its id and salt, so that lookup must run before the write.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using zalveRen.Business.Service.User;
using zalveRen.Core;
using zalveRen.Core.Common;
using zalveRen.Core.Domain.Organisation;
using zalveRen.Core.Domain.Training;
using zalveRen.Core.Ixveren;
using zalveRen.Core.Training;
using zalveRen.Data;
using zalveRen.Core.Data;
using zalveRen.Core.StaticData;
namespace zalveRen.Business.Service.Training
{
    /// <summary>
    /// Holds no fields, so calls share nothing in memory. Any two operations that must agree, such
    /// as a lookup and the write that follows it, each open their own database context.
    /// </summary>
    public class TrainingService
    {
        /// <summary>
        /// Returns the single TNA record the procedure yields for the key, or null when it yields
        /// no rows; only the first row is kept when it yields several.
        /// </summary>
        public static TNARecord GetTNARecord(string pk)
        {
            using (var context = new EquipContext())
            {
                // The key is passed as it stands, with no trimming or null check, so a null pk
                // reaches the procedure as a parameter with no value.
                var sqlParams = new SqlParameter("@pk", pk);
                // SqlQuery is lazy, so the procedure only runs when the result is enumerated
                // inside the try below.
                var result = context.Database.SqlQuery<TNARecord>("dbo.BRINERIA_ppgTNA @pk", sqlParams);
                TNARecord returnValue;
                try
                {
                    returnValue = result.FirstOrDefault();
                }
                catch (EntityCommandExecutionException)
                {
                    // A failure while the procedure executes is passed on, so callers do not take
                    // it for "no row found", which is null.
                    throw;
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Saves a TNA record by calling the save procedure with fifteen positional arguments. If
        /// the model id, personnel id or key is missing, it returns without writing and without
        /// signalling the caller.
        /// </summary>
        public static void UpdateTNARecord(TNARecord record, string pk)
        {
            if (record.ModelId == null || record.PersonnelId == null || string.IsNullOrEmpty(pk))
                return;
            // The text is built one placeholder at a time beside the parameter it names. The
            // placeholders are positional, so their order here and the order of parameters passed
            // to ExecuteSqlCommand must both match the procedure's argument order.
            var commandText = "dbo.BRINERIA_pppTNA ";

            var PkParam = new SqlParameter("@Pk", pk);
            commandText += "@Pk, ";
            var personnelIdParam = new SqlParameter("@PersonnelId", record.PersonnelId);
            commandText += "@PersonnelId, ";
            var modelIdParam = new SqlParameter("@ModelId", record.ModelId);
            commandText += "@ModelId, ";
            var requiredCompetenceTypeIdParam = new SqlParameter("@RequiredCompetenceTypeId",
                record.RequiredCompetenceTypeId);
            commandText += "@RequiredCompetenceTypeId, ";
            // A SqlParameter whose Value is null is not sent at all, so the procedure would report
            // a missing argument; DBNull.Value sends SQL NULL instead. The same swap is made for
            // each optional field below.
            if (record.RequiredCompetenceTypeId == null)
                requiredCompetenceTypeIdParam.Value = DBNull.Value;
            var attainedCompetenceTypeIdParam = new SqlParameter("@AttainedCompetenceTypeId",
                record.AttainedCompetenceTypeId);
            commandText += "@AttainedCompetenceTypeId, ";
            if (record.AttainedCompetenceTypeId == null)
                attainedCompetenceTypeIdParam.Value = DBNull.Value;
            var personnelCompetenceStatusIdParam = new SqlParameter("@PersonnelCompetenceStatusId",
                record.PersonnelCompetenceStatusId);
            commandText += "@PersonnelCompetenceStatusId, ";
            if (record.PersonnelCompetenceStatusId == null)
                personnelCompetenceStatusIdParam.Value = DBNull.Value;
            var declarationDateParam = new SqlParameter("@DeclarationDate", record.DeclarationDate);
            commandText += "@DeclarationDate, ";
            if (record.DeclarationDate == null)
                declarationDateParam.Value = DBNull.Value;
            var verificationDateParam = new SqlParameter("@VerificationDate", record.VerificationDate);
            commandText += "@VerificationDate, ";
            if (record.VerificationDate == null)
                verificationDateParam.Value = DBNull.Value;

            // Trained is passed directly, with no null check.
            var trainedParam = new SqlParameter("@Trained", record.Trained);
            commandText += "@Trained, ";

            var trainingDateParam = new SqlParameter("@TrainingDate", record.TrainingDate);
            commandText += "@TrainingDate, ";
            if (record.TrainingDate == null)
                trainingDateParam.Value = DBNull.Value;
            var trainerIdParam = new SqlParameter("@TrainerId", record.TrainerId);
            commandText += "@TrainerId, ";
            if (record.TrainerId == null)
                trainerIdParam.Value = DBNull.Value;

            var selfCertifiedParam = new SqlParameter("@SelfCertified", record.SelfCertified);
            commandText += "@SelfCertified, ";
            var assessmentDateParam = new SqlParameter("@AssessmentDate", record.AssessmentDate);
            commandText += "@AssessmentDate, ";
            if (record.AssessmentDate == null)
                assessmentDateParam.Value = DBNull.Value;
            var assessorIdParam = new SqlParameter("@AssessorId", record.AssessorId);
            commandText += "@AssessorId, ";
            if (record.AssessorId == null)
                assessorIdParam.Value = DBNull.Value;

            var alternativeReviewDateParam = new SqlParameter("@AlternativeReviewDate", record.AlternativeReviewDate);
            // No trailing comma after the last placeholder, because a comma with nothing after it
            // would make the EXEC statement invalid.
            commandText += "@AlternativeReviewDate ";
            if (record.AlternativeReviewDate == null)
                alternativeReviewDateParam.Value = DBNull.Value;


            // ExecuteSqlCommand's row count is discarded, so a key that matches nothing still
            // returns normally.
            using (var context = new EquipContext())
            {
                context.Database.ExecuteSqlCommand(commandText, PkParam, personnelIdParam, modelIdParam,
                    requiredCompetenceTypeIdParam, attainedCompetenceTypeIdParam,
                    personnelCompetenceStatusIdParam, declarationDateParam, verificationDateParam,
                    trainedParam, trainingDateParam, trainerIdParam,
                    selfCertifiedParam, assessmentDateParam, assessorIdParam, alternativeReviewDateParam);
            }
        }

        /// <summary>
        /// Trainers and assessors come from the same personnel lookup with the same arguments; only
        /// the role text, "Trainer" here, differs. The model id is passed through to narrow the
        /// list.
        /// </summary>
        public static List<DropDownDataList> GetTrainers(string modelId)
        {
            return DropDownDataListService.GetLookupDataList("", ExplorerLookup.Personnel, "", "Active", "Dummy",
                "Trainer", modelId);
        }

        public static List<DropDownDataList> GetAssesors(string modelId)
        {
            return DropDownDataListService.GetLookupDataList("", ExplorerLookup.Personnel, "", "Active", "Dummy",
                "Assessor", modelId);
        }

        /// <summary>
        /// Competence types and personnel competence statuses both come from static data lists,
        /// each using its own short-name column.
        /// </summary>
        public static List<DropDownDataList> GetCompetenceTypes()
        {
            return DropDownDataListService.GetStaticDataList("", IP2StaticData.CompetenceType,
                "CompetenceTypeShortName", false);
        }

        public static List<DropDownDataList> GetPersonnelCompetenceStatus()
        {
            return DropDownDataListService.GetStaticDataList("", IP2StaticData.PersonnelCompetenceStatus,
                "PersonnelCompetenceStatusShortName", false);
        }

        /// <summary>
        /// Unlike the two report methods below, the filter values go to the procedure exactly as
        /// given, so an empty string is sent as an empty string rather than being converted first.
        /// </summary>
        public static DataSet GetTNACrossTab(string riskLevelClassId, string siteId,
            string locationId, string organisationId, string branchId, string personId, string competenceGroupId)
        {
            var param = new List<Parameter>();
            param.Add(new Parameter("@RiskLevelClassId", riskLevelClassId));
            param.Add(new Parameter("@SiteId", siteId));
            param.Add(new Parameter("@LocationId", locationId));
            param.Add(new Parameter("@OrganisationId", organisationId));
            param.Add(new Parameter("@BranchId", branchId));
            param.Add(new Parameter("@PersonId", personId));
            param.Add(new Parameter("@CompetenceGroupId", competenceGroupId));
            return DataHelper.ExecuteDataSet("BRINERIA_qTNACrossTab", param);
        }

         /// <summary>
         /// Each string filter goes through DbNullIfNullOrEmpty before it is sent. The two flags
         /// choose whether child locations and child branches are included.
         /// </summary>
         public static DataSet GetStandardTNAReport(string riskLevelClassId, string siteId,
            string locationId, string organisationId, string branchId, string personId, string competenceGroupId, bool locChildren, bool banchChildren)
        {
            var param = new List<Parameter>();
	        param.Add(new Parameter("@RiskLevelClassId", riskLevelClassId.DbNullIfNullOrEmpty()));
            param.Add(new Parameter("@SiteId", siteId.DbNullIfNullOrEmpty()));
            param.Add(new Parameter("@LocationId", locationId.DbNullIfNullOrEmpty()));
            param.Add(new Parameter("@OrganisationId", organisationId.DbNullIfNullOrEmpty()));
            param.Add(new Parameter("@BranchId", branchId.DbNullIfNullOrEmpty()));
            param.Add(new Parameter("@PersonId", personId.DbNullIfNullOrEmpty()));
            param.Add(new Parameter("@CompetenceGroupId", competenceGroupId.DbNullIfNullOrEmpty()));
	        param.Add(new Parameter("@IncludeLocationChildren", locChildren));
            param.Add(new Parameter("@IncludeBranchChildren", banchChildren));
            return DataHelper.ExecuteDataSet("qTNACrossTab", param);
        }

        /// <summary>
        /// Takes the same nine parameters as GetStandardTNAReport and differs only in the procedure
        /// it calls.
        /// </summary>
        public static DataSet GetFlexibleTNAReport(string riskLevelClassId, string siteId,
            string locationId, string organisationId, string branchId, string personId, string competenceGroupId, bool locChildren, bool banchChildren)
        {

            var param = new List<Parameter>();
            param.Add(new Parameter("@RiskLevelClassId", riskLevelClassId.DbNullIfNullOrEmpty()));
            param.Add(new Parameter("@SiteId", siteId.DbNullIfNullOrEmpty()));
            param.Add(new Parameter("@LocationId", locationId.DbNullIfNullOrEmpty()));
            param.Add(new Parameter("@OrganisationId", organisationId.DbNullIfNullOrEmpty()));
            param.Add(new Parameter("@BranchId", branchId.DbNullIfNullOrEmpty()));
            param.Add(new Parameter("@PersonId", personId.DbNullIfNullOrEmpty()));
            param.Add(new Parameter("@CompetenceGroupId", competenceGroupId.DbNullIfNullOrEmpty()));
            param.Add(new Parameter("@IncludeLocationChildren", locChildren));
            param.Add(new Parameter("@IncludeBranchChildren", banchChildren));
            return DataHelper.ExecuteDataSet("qTNACrossTabFlexible", param);
        }

        /// <summary>
        /// The model and personnel ids are each sent as a single string value and are not split
        /// here.
        /// </summary>
        public static DataSet GetGridTNACrossTab(string modelIDs, string personnelIDs)
        {
            var param = new List<Parameter>();
            param.Add(new Parameter("@ModelIds", modelIDs));
            param.Add(new Parameter("@PersonnelIds", personnelIDs));
            return DataHelper.ExecuteDataSet("BRINERIA_qTNAGridExportCrossTab", param);
        }

        /// <summary>
        /// Runs the activation procedure without arguments, so whatever it changes is decided
        /// entirely by the procedure.
        /// </summary>
        public static void ActivateUsers()
        {
            var commandText = "exec BRINERIA_ActivateTrainingPersonnel ";
            using (var context = new EquipContext())
            {
                context.Database.ExecuteSqlCommand(commandText);
            }
        }

        /// <summary>
        /// Writes the given user through the same update procedure the other user methods use. It
        /// returns without writing if the user, its id or its personnel id is null. The password
        /// and salt are sent exactly as held on the object, with no encryption step here.
        /// </summary>
        public static void CreateTrainingUser(TrainingUser user)
        {
            if (user == null || user.TrainingUserId == null || user.PersonnelId == null)
                return;
            var commandText = "exec BRINERIA_UpdateTrainingUser ";
            commandText += "@TrainingUserId, @PersonnelId, @Password, @PasswordSalt, @PasswordValidUntil, @UpdatePassword, @Inactive";

            var TrainingUserIdParam = new SqlParameter("@TrainingUserId", user.TrainingUserId);
            var PersonnelIdParam = new SqlParameter("@PersonnelId", user.PersonnelId);
            // When the encoded value is null, SQL NULL is sent instead of leaving the parameter
            // out.
            var PasswordParam = new SqlParameter("@Password", HttpUtility.HtmlEncode(user.UserPassword) ?? (object)DBNull.Value);
            var PasswordSaltParam = new SqlParameter("@PasswordSalt", HttpUtility.HtmlEncode(user.PasswordSalt) ?? (object)DBNull.Value);
            // With DBNull as the value the provider cannot work out a type, so DbType is set
            // explicitly. The expiry is always cleared by this path.
            var PasswordValidUntilParam = new SqlParameter("@PasswordValidUntil", DBNull.Value) {DbType = DbType.DateTime};
            // Always true here, whereas the other two user writers take this flag from the caller.
            var UpdatePasswordParam = new SqlParameter("@UpdatePassword", true) { DbType = DbType.Boolean };
            var InactiveParam = new SqlParameter("@Inactive", HttpUtility.HtmlEncode(user.InActive) ?? (object)false) { DbType = DbType.Boolean };

            using (var context = new EquipContext())
            {
                context.Database.ExecuteSqlCommand(commandText, TrainingUserIdParam, PersonnelIdParam, PasswordParam, PasswordSaltParam, PasswordValidUntilParam, UpdatePasswordParam, InactiveParam);
            }
        }

        /// <summary>
        /// Updates an existing training user only. If no row exists for the personnel id, it
        /// returns without creating one.
        /// </summary>
        public static void UpdateTrainingUserPassword(string personnelId, string password, bool inactive, bool updatePassword = true)
        {
            if (string.IsNullOrEmpty(personnelId))
                return;

            // The stored row provides the user id and the salt; the new password is encrypted with
            // that salt so it matches what is already stored.
            var user = GetTrainingUserByPersonnelId(personnelId);

            if (user == null)
                return;

            // When updatePassword is false, the stored password value is sent back as it is. The
            // inactive flag from the caller is still written.
            if (updatePassword)
                user.UserPassword = UserService.EncryptString(password, user.PasswordSalt);

            var commandText = "exec BRINERIA_UpdateTrainingUser ";
            commandText += "@TrainingUserId, @PersonnelId, @Password, @PasswordSalt, @PasswordValidUntil, @UpdatePassword, @Inactive";

            var TrainingUserIdParam = new SqlParameter("@TrainingUserId", user.TrainingUserId);
            var PersonnelIdParam = new SqlParameter("@PersonnelId", personnelId);
            var PasswordParam = new SqlParameter("@Password", user.UserPassword);
            var PasswordSaltParam = new SqlParameter("@PasswordSalt", user.PasswordSalt);
            var PasswordValidUntilParam = new SqlParameter("@PasswordValidUntil", DBNull.Value){DbType = DbType.DateTime};
            var UpdatePasswordParam = new SqlParameter("@UpdatePassword", updatePassword) { DbType = DbType.Boolean };
            var InactiveParam = new SqlParameter("@Inactive", inactive) { DbType = DbType.Boolean };

            using (var context = new EquipContext())
            {
                context.Database.ExecuteSqlCommand(commandText, TrainingUserIdParam, PersonnelIdParam, PasswordParam, PasswordSaltParam, PasswordValidUntilParam, UpdatePasswordParam, InactiveParam);
            }
        }

        /// <summary>
        /// Creates the training user when none exists for the personnel id, then writes the user
        /// row and the person's email address.
        /// </summary>
        public static void UpdateTrainingUser(string personnelId, string email, string password, bool inactive, bool updatePasssword)
        {
            if (string.IsNullOrEmpty(personnelId))
                return;

            var user = GetTrainingUserByPersonnelId(personnelId);
            if (user == null)
            {
                //create new user
                var salt = TrainingEncryptionService.GetSalt();
                // A new user gets a fresh salt and a GUID id in the "D" format, 32 hex digits in
                // five hyphen-separated groups. It starts as active, although the write below uses
                // the caller's inactive flag.
                user = new TrainingUser { TrainingUserId = Guid.NewGuid().ToString("D"), PersonnelId = personnelId, PasswordSalt = salt, UserPassword = UserService.EncryptString(password, salt), InActive = false};
            }

            // For a user created just above, this encrypts the same password with the same salt a
            // second time when the flag is set.
            if (updatePasssword)
                user.UserPassword = UserService.EncryptString(password, user.PasswordSalt);

            var commandText = "exec BRINERIA_UpdateTrainingUser ";
            commandText += "@TrainingUserId, @PersonnelId, @Password, @PasswordSalt, @PasswordValidUntil, @UpdatePassword, @Inactive";

            var TrainingUserIdParam = new SqlParameter("@TrainingUserId", user.TrainingUserId);
            var PersonnelIdParam = new SqlParameter("@PersonnelId", personnelId);
            var PasswordParam = new SqlParameter("@Password", user.UserPassword);
            var PasswordSaltParam = new SqlParameter("@PasswordSalt", user.PasswordSalt);
            var PasswordValidUntilParam = new SqlParameter("@PasswordValidUntil", DBNull.Value) { DbType = DbType.DateTime };
            var UpdatePasswordParam = new SqlParameter("@UpdatePassword", updatePasssword) { DbType = DbType.Boolean };
            var InactiveParam = new SqlParameter("@Inactive", inactive) { DbType = DbType.Boolean };

            // The user write and the email update use separate contexts with no shared
            // transaction. If the email update fails, the user row written here stays.
            using (var context = new EquipContext())
            {
                context.Database.ExecuteSqlCommand(commandText, TrainingUserIdParam, PersonnelIdParam, PasswordParam,
                    PasswordSaltParam, PasswordValidUntilParam, UpdatePasswordParam, InactiveParam);
            }

            // Runs on every call, whether or not the password changed. A null email is written as
            // SQL NULL.
            var emailCommandText = "UPDATE Personnel Set EMail = @Email WHERE PersonnelId = @PersonnelId";
            var emailParam = new SqlParameter("@Email", HttpUtility.HtmlEncode(email) ?? (object)DBNull.Value);
            var persIdParam = new SqlParameter("@PersonnelId", HttpUtility.HtmlEncode(personnelId) ?? (object)DBNull.Value);

            using (var context = new EquipContext())
            {
                context.Database.ExecuteSqlCommand(emailCommandText, emailParam, persIdParam);
            }
        }

        public static List<TrainingUser> GetAllTrainingUsers()
        {
            using (var context = new EquipContext())
            {
                // ToList runs the query before the context is disposed; returning the query itself
                // would leave it pointing at a disposed context.
                return context.TrainingUser.ToList();
            }
        }
        public static TrainingUser GetTrainingUserByPersonnelId(string personnelId)
        {
            using (var context = new EquipContext())
            {
                // Both sides are trimmed, so a stored "P1 " matches a lookup for "P1". Only the
                // first match is returned when several rows match.
                return context.TrainingUser.Where(t => t.PersonnelId.Trim() == personnelId.Trim()).FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns true as soon as one group whose responsible id equals PersonnelId exactly, using
        /// case-sensitive string equality, is found. An empty or null list gives false.
        /// </summary>
        public static bool IsTrainingManager(string PersonnelId)
        {
            CompetenceGroupService compGroupService = new CompetenceGroupService();
            List<CompetenceGroup> list = compGroupService.GetAllCompetenceGroupsByResponsible(PersonnelId);

            if (list != null && list.Count >= 1)
            {
                foreach (CompetenceGroup compGroup in list)
                {
                    if (compGroup != null)
                    {
                        if (compGroup.ResponsibleId == PersonnelId)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        #region Training Users & Management
        /// <summary>
        /// Deletes every training user row with this personnel id, not only the row the object came
        /// from.
        /// </summary>
        public static void RemoveTrainingUser(TrainingUser data)
        {
            var commandText = "delete from BRINERIA_TrainingUser Where PersonnelId = @PersonnelId";
            var PersonnelIdParam = new SqlParameter("@PersonnelId", data.PersonnelId);
            using (var context = new EquipContext())
            {
                context.Database.ExecuteSqlCommand(commandText, PersonnelIdParam);
            }
        }

        public static void SetInactiveStateTrainingUser(TrainingUser data)
        {
            var commandText = "update BRINERIA_TrainingUser set InActive = @Inactive Where PersonnelId = @PersonnelId";
            var PersonnelIdParam = new SqlParameter("@PersonnelId", data.PersonnelId);
            // The stored flag is the opposite of data.InActive, so each call toggles it. A null
            // InActive means active, so the value written is true, meaning inactive.
            var InactiveParam = new SqlParameter("@Inactive", !(data.InActive ?? false));
            using (var context = new EquipContext())
            {
                context.Database.ExecuteSqlCommand(commandText, PersonnelIdParam, InactiveParam);
            }
        }

        /// <summary>
        /// Reads the entire management view into memory, with no filter.
        /// </summary>
        public static List<BRINERIA_TrainingUserManagement> GetAllTrainingUserManagement()
        {
            using (var context = new EquipContext())
            {
                return context.BRINERIA_TrainingUserManagement.ToList();
            }
        }

        /// <summary>
        /// The training users in the competence groups this person is responsible for (all groups when null).
        /// </summary>
        public static List<TrainingUser> GetAllTrainingUsersInCompGroups(string personnelId = null)
        {
            using (var context = new EquipContext())
            {
                // Nothing runs here yet. The three queries are composed and sent to the database
                // as one statement when ToList is called below. The null check is part of that
                // statement, so a null personnelId matches every group.
                var groupIds = context.CompetenceGroup.Where(g => personnelId == null || g.ResponsibleId == personnelId).Select(g => g.CompetenceGroupId);
                var members = context.CompetenceGroupPersonnel.Where(m => groupIds.Contains(m.CompetenceGroupId)).Select(m => m.PersonnelId);
                // A person who belongs to several of the selected groups is returned once, because
                // the filter tests membership rather than joining the rows.
                return context.TrainingUser.Where(t => members.Contains(t.PersonnelId)).ToList();
            }
        }
        #endregion

        /// <summary>
        /// Runs a test procedure with a fixed key and reads its return code and an output value. It
        /// returns quietly if the procedure fails while executing.
        /// </summary>
        public static void GetOutputAndRetVal()
        {
            using (var context = new EquipContext())
            {
                var pkParam = new SqlParameter("@pk", "007C708D-ACF8-4379-B942-06217704E3DA,HBK200104271137,0245779b873248799ed25415ba99cc81");

                // An output parameter only gets its value after the result rows have been read in
                // full. That is why the query is materialized before either value is read.
                var returnParam = new SqlParameter("@ReturnCode", SqlDbType.Int) { Direction = ParameterDirection.Output };

                var dummyOutParam = new SqlParameter("@Dummy", SqlDbType.Int) { Direction = ParameterDirection.Output };

                // The form exec @ReturnCode = proc places the procedure's return value in the
                // first parameter; @Dummy is marked OUT in the text as well as through its
                // Direction.
                var result = context.Database.SqlQuery<TNARecord>("exec @ReturnCode = dbo.BRINERIA_TestppgTNA @pk, @Dummy OUT", returnParam, pkParam, dummyOutParam);

                try
                {
                    // ToList forces execution and reads every row. Until then SqlQuery has sent
                    // nothing to the server.
                    var ret = result.ToList();
                }
                catch (EntityCommandExecutionException e)
                {
                    return;
                }
                catch (Exception)
                {
                    // Any other failure is passed on; the output values were not set.
                    throw;
                }

                // These casts run only after the query has been read in full.
                var returnValue = (int)returnParam.Value;
                var outputValue = (int)dummyOutParam.Value;
            }
        }
    }
}
