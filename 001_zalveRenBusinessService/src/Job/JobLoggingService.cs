/*
 * Creates a job record by running a stored procedure with values taken from a JobLoggingJob, and
 * returns the job code that the procedure writes back. The SQL text and the parameter list are
 * built side by side, with one name appended for each parameter added. The command then runs once
 * through a new EquipContext, and the output parameter is read only after it has executed.
 */
using System.Data;
using System.Linq;
using zalveRen.Core.Domain;
using zalveRen.Core.Domain.Job;
using zalveRen.Core.Domain.WorkOrders;
using System.Collections.Generic;
using System.Data.SqlClient;
using zalveRen.Data;

namespace zalveRen.Business.Service.Job
{
    public class JobLoggingService
    {
        /// <summary>
        /// Returns the code produced by qBRINERIACreateJob through its output parameter. The procedure's
        /// parameters are bound by position, so the order of the appended names must match its
        /// declaration.
        /// </summary>
        public static string AddJobToLogging(JobLoggingJob Job)
        {
            List<SqlParameter> parms = new List<SqlParameter>();
            string sql = "dbo.qBRINERIACreateJob ";
            // The output parameter is declared as VarChar with a size of 1024 so the returned code
            // has room. It is added first to both the list and the text.
            SqlParameter JobCode = new SqlParameter("@JobCode", SqlDbType.VarChar, 1024);
            JobCode.Direction = ParameterDirection.Output;
            parms.Add(JobCode);
            sql += "@JobCode output, ";
            // A null job field is sent as DBNull because ADO.NET treats a parameter whose value is
            // null as not supplied. The cast to object lets both branches of the conditional share
            // one type.
            parms.Add(new SqlParameter("@Caller", (Job.Caller != null ? (object)Job.Caller : System.DBNull.Value)));
            sql += "@Caller, ";
            parms.Add(new SqlParameter("@CallerTel", (Job.CallerTel != null ? (object)Job.CallerTel : System.DBNull.Value)));
            sql += "@CallerTel, ";
            parms.Add(new SqlParameter("@CallerEmail", (Job.CallerEmail != null ? (object)Job.CallerEmail : System.DBNull.Value)));
            sql += "@CallerEmail, ";
            parms.Add(new SqlParameter("@CallerREF", (Job.CallerREF != null ? (object)Job.CallerREF : System.DBNull.Value)));
            sql += "@CallerREF, ";
            parms.Add(new SqlParameter("@CallerSiteId", (Job.CallerSiteId != null ? (object)Job.CallerSiteId : System.DBNull.Value)));
            sql += "@CallerSiteId, ";
            parms.Add(new SqlParameter("@CallerLocationId", (Job.CallerLocationId != null ? (object)Job.CallerLocationId : System.DBNull.Value)));
            sql += "@CallerLocationId, ";
            parms.Add(new SqlParameter("@EquipmentId", (Job.EquipmentId != null ? (object)Job.EquipmentId : System.DBNull.Value)));
            sql += "@EquipmentId, ";
            parms.Add(new SqlParameter("@ReportedFault", (Job.ReportedFault != null ? (object)Job.ReportedFault : System.DBNull.Value)));
            sql += "@ReportedFault, ";
            parms.Add(new SqlParameter("@JobPriorityId", (Job.JobPriorityId != null ? (object)Job.JobPriorityId : System.DBNull.Value)));
            sql += "@JobPriorityId, ";
            parms.Add(new SqlParameter("@JobTypeShortName", (Job.JobTypeShortName != null ? (object)Job.JobTypeShortName : System.DBNull.Value)));
            sql += "@JobTypeShortName, ";
            parms.Add(new SqlParameter("@UserId", ""));
            sql += "@UserId, ";
            // The flag is sent as text. When DeconCert is true the procedure receives "Yes", and
            // when it is false it receives DBNull, so a "No" value is never passed.
            parms.Add(new SqlParameter("@DeconCert", (Job.DeconCert==false ? System.DBNull.Value : (object)"Yes")));
            // This last name has no trailing comma, so any new parameter must be appended before
            // it with a comma added.
            sql += "@DeconCert";

            using (EquipContext db = new EquipContext())
            {
                // Running the command fills JobCode.Value. The parameter object keeps that value
                // after the using block disposes the context.
                db.Database.ExecuteSqlCommand(sql, parms.ToArray());
            }
            // If the procedure leaves the output as NULL, Value holds DBNull and this string cast
            // throws.
            return (string)JobCode.Value;
        }
    }
}
