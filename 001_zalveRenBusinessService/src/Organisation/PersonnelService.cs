using System.Collections.Generic;
using System.Linq;
using zalveRen.Core.Domain.Organisation;
using System.Data.SqlClient;
using zalveRen.Data;
using zalveRen.Core.Ixveren;
using zalveRen.Core.Training;
using zalveRen.Business.Service.Common;
using System.Web;
using zalveRen.Core.Domain.User;

namespace zalveRen.Business.Service.Organisation
{
    public class PersonnelService : EquipService
    {
        /// <summary>
        /// Get a list of all active personnel
        /// </summary>
        /// <returns>List of personnel</returns>
        public List<Personnel> GetAllActivePersonnel()
        {
            // A null Inactive flag counts as active, and rows with no last, first or short name
            // are left out, since they would show blank in a list.
            return (from p in db.Personnel
                    where (p.Inactive == null || p.Inactive == false) &&
                        (p.LastName != null || p.FirstName != null || p.PersonnelShortName != null)
                    select p).ToList();
        }

        /// <summary>
        /// Get a list of all personnel that are active managers but are not in the specified competence group
        /// </summary>
        /// <param name="competenceGroupId">Competence group id</param>
        /// <returns>List of personnel</returns>
        public List<Personnel> GetAllAcvtiveManagersNotInCompGroup(string competenceGroupId)
        {
            // This stays a query, not a list, so the exclusion runs in the database as a single
            // NOT IN style subquery.
            var innerQuery = (from cgm in db.BRINERIACompetenceGroupManagers
                              where (cgm.CompetenceGroupId == competenceGroupId)
                              select cgm.PersonnelId);

            // Unlike the plain active list, this query does not require a name, so unnamed active
            // personnel still appear.
            return (from p in db.Personnel
                    where (p.Inactive == null || p.Inactive == false) &&
                    (!innerQuery.Contains(p.PersonnelId))
                    select p).ToList();
        }

        /// <summary>
        /// Retrieve a list of all key trainers that have been identified
        /// </summary>
        /// <returns>Data table</returns>
        public System.Data.DataTable GetAllKeyTrainers()
        {
            // The rows and columns come from the summary named here, so callers depend on that
            // summary's column set.
            SummaryService sumService = new SummaryService("BRINERIA_ModelKeyTrainers");
            return sumService.GetAllSummaryDataExplicit();
        }

        /// <summary>
        /// Get a list of all active personnel - for personnel report
        /// </summary>
        /// <returns>List of personnel</returns>
        public List<vbPersonnel> GetAllActivevbPersonnel()
        {
            return (from p in db.vbPersonnel
                    where (p.Inactive == null || p.Inactive == false) &&
                        (p.LastName != null || p.FirstName != null || p.PersonnelShortName != null)
                    select p).ToList();
        }

        /// <summary>
        /// Get a personnel by their id
        /// </summary>
        /// <param name="personnelId">Personnel id</param>
        /// <returns>Personnel</returns>
        public Personnel GetPersonnelById(string personnelId)
        {
            // Returns null when no record matches; if several match, which one is returned is not
            // fixed because there is no ordering.
            return (from p in db.Personnel
                    where p.PersonnelId == personnelId
                    select p).FirstOrDefault();
        }

        /// <summary>
        /// Get a personnel by their e-mail
        /// </summary>
        /// <param name="email">E-mail</param>
        /// <returns>Personnel</returns>
        public Personnel GetPersonnelByEmail(string email)
        {
            // E-mail is matched by plain equality, so case and spacing follow the database
            // collation, and a duplicate address returns an arbitrary match.
            return (from p in db.Personnel
                    where p.EMail == email
                    select p).FirstOrDefault();
        }

        /// <summary>
        /// Get a personnel by their payroll number
        /// </summary>
        /// <param name="employeeNumber">Payroll number</param>
        /// <returns>Personnel</returns>
        public Personnel GetPersonnelByEmployeeNumber(string employeeNumber)
        {
            return (from p in db.Personnel
                    where p.Payroll == employeeNumber
                    select p).FirstOrDefault();
        }

        /// <summary>
        /// Get a personnel from v2 by their id
        /// </summary>
        /// <param name="personnelId">Personnel id</param>
        /// <returns>v2 personnel</returns>
        public vbPersonnel GetvbPersonnelById(string personnelId)
        {
            return (from p in db.vbPersonnel
                    where p.PersonnelId == personnelId
                    select p).FirstOrDefault();
        }

        /// <summary>
        /// Get a personnel by their domain login
        /// </summary>
        /// <param name="domainLogin">Domain login</param>
        /// <returns>Personnel</returns>
        public Personnel GetPersonnelByDomainLogin(string domainLogin)
        {
            return (from p in db.Personnel
                    where p.DomainLogin == domainLogin
                    select p).FirstOrDefault();
        }

        /// <summary>
        /// Get a personnel by their username (login name)
        /// </summary>
        /// <param name="username">Username</param>
        /// <returns>Personnel</returns>
        public Personnel GetPersonnelByUsername(string username)
        {
            // A person with several user logins can match through any of them; this returns null
            // when the login name has no linked personnel.
            return (from p in db.Personnel
                    join u in db.User on p.PersonnelId equals u.PersonnelId
                    where u.LoginName == username
                    select p).FirstOrDefault();
        }

        /// <summary>
        /// Check if a personnel is the manager of a school, course or branch
        /// </summary>
        /// <param name="personnelId">Personnel id</param>
        /// <returns>Boolean</returns>
        public bool IsManager(string personnelId)
        {
            // The checks run in order, personnel first, then locations, then branches, and stop at
            // the first hit; all five admin slots count equally.
            if (db.Personnel.Where(p => p.TrainingManagerId == personnelId).Count() > 0)
            {
                return true;
            }
            else
            {
                if (db.Location.Where(l => l.TrainingAdmin1Id == personnelId || l.TrainingAdmin2Id == personnelId || l.TrainingAdmin3Id == personnelId || l.TrainingAdmin4Id == personnelId || l.TrainingAdmin5Id == personnelId).Count() > 0)
                {
                    return true;
                }
                else
                {
                    if (db.Branch.Where(b => b.TrainingAdmin1Id == personnelId || b.TrainingAdmin2Id == personnelId || b.TrainingAdmin3Id == personnelId || b.TrainingAdmin4Id == personnelId || b.TrainingAdmin5Id == personnelId).Count() > 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Creates a new personnel record
        /// </summary>
        /// <param name="personnel">Personnel</param>
        public static void CreateNewPersonnel(vbPersonnel personnel)
        {
            // The stored procedure creates the core record; e-mail, location and payroll are
            // written afterwards by a separate update on the same key.
            string sql = "exec pppPersonnel_0 ";
            sql += "@Pk, @UserId, @Msg output, @PersonnelCode, @SalutationId, @FirstName, @MiddleName, @LastName, @PersonnelShortName, @PersonnelDescription, @PersonnelNotes, @TeamId, @PersonnelTypeId";

            // Values are stored as given; the ?? sends DBNull for null, and empty text stays empty
            // and is not turned into null.
            SqlParameter pk = new SqlParameter("@Pk", personnel.PersonnelId ?? (object)System.DBNull.Value);
            SqlParameter userId = new SqlParameter("@UserId", "");
            SqlParameter msg = new SqlParameter("@Msg", System.Data.SqlDbType.NVarChar, 1024); msg.Direction = System.Data.ParameterDirection.Output;
            // A new personnel code is taken for every call, even if the insert that follows fails.
            SqlParameter personnelCode = new SqlParameter("@PersonnelCode", NewRecordService.GetNewRecordID(IP2EntityType.Personnel) ?? (object)System.DBNull.Value);
            SqlParameter salutationId = new SqlParameter("@SalutationId", personnel.SalutationId ?? (object)System.DBNull.Value);
            SqlParameter firstName = new SqlParameter("@FirstName", personnel.FirstName ?? (object)System.DBNull.Value);
            SqlParameter middleName = new SqlParameter("@MiddleName", personnel.MiddleName ?? (object)System.DBNull.Value);
            SqlParameter lastName = new SqlParameter("@LastName", personnel.LastName ?? (object)System.DBNull.Value);
            SqlParameter personnelShortName = new SqlParameter("@PersonnelShortName", personnel.PersonnelShortName ?? (object)System.DBNull.Value);
            SqlParameter personnelDescription = new SqlParameter("@PersonnelDescription", personnel.PersonnelDescription ?? (object)System.DBNull.Value);
            SqlParameter personnelNotes = new SqlParameter("@PersonnelNotes", personnel.PersonnelNotes ?? (object)System.DBNull.Value);
            SqlParameter teamId = new SqlParameter("@TeamId", personnel.TeamId ?? (object)System.DBNull.Value);
            SqlParameter personnelTypeId = new SqlParameter("@PersonnelTypeId", personnel.PersonnelTypeId ?? (object)System.DBNull.Value);

            using (EquipContext context = new EquipContext())
            {
                // Each insert and update goes out as its own command with no surrounding transaction,
                // so the record can exist without its later fields.
                context.Database.ExecuteSqlCommand(sql, new object[] { pk, userId, msg, personnelCode, salutationId, firstName, middleName, lastName, personnelShortName, personnelDescription, personnelNotes, teamId, personnelTypeId });

                // The update matches on PersonnelId, so it only reaches the new row when the procedure
                // stored the same @Pk value; nothing is changed when the id is null.
                string sql1 = "Update Personnel Set EMail = @Email, LocationId = @LocationId, Payroll = @ESRNo where PersonnelId = @PersonnelId";
                SqlParameter email = new SqlParameter("@Email", personnel.EMail ?? (object)System.DBNull.Value);
                SqlParameter locationId = new SqlParameter("@LocationId", personnel.LocationId ?? (object)System.DBNull.Value);
                SqlParameter pers = new SqlParameter("@PersonnelId", personnel.PersonnelId ?? (object)System.DBNull.Value);
                // The SQL text uses @ESRNo while this parameter is @EsrNo; SQL Server matches
                // parameter names regardless of case under the usual collations.
                SqlParameter esrNo = new SqlParameter("@EsrNo", personnel.Payroll ?? (object)System.DBNull.Value);

                context.Database.ExecuteSqlCommand(sql1, new object[] { email, locationId, pers, esrNo });
            }
        }
    }
}
