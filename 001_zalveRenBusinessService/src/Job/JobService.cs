/*
 * Writes job spare parts and job tasks to the database through stored procedures, and reads a
 * job's rows for an equipment id. The delete methods pass only the job key and remove all of that
 * job's parts or tasks in one call. The add methods send one row per call. Each add method builds
 * the procedure call text and its SqlParameter list side by side, so every placeholder has a
 * matching parameter. Every method creates its own EquipContext, so no connection or state is
 * shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zalveRen.Data;
using zalveRen.Core.Job;
using zalveRen.Core.Domain.Job;
using zalveRen.Core.Domain.Tasks;

namespace zalveRen.Business.Service.Job
{
    using System.Data.SqlClient;

    /// <summary>
    /// Holds no fields; every member except GetAllJobsByAssetId is static, so only that one needs
    /// an instance.
    /// </summary>
    public class JobService
    {

        /// <summary>
        /// Runs dbo.pppJob_6_DeleteAll for one job key in a single call; the using block disposes
        /// the context as soon as the command returns.
        /// </summary>
        public static void DeleteAllJobSpareParts(string jobId)
        {
            using (EquipContext db = new EquipContext())
            {
                SqlParameter pk = new SqlParameter("@pk", jobId);
                // The call text marks @Msg as output, so it is declared with Output direction and
                // a VarChar size of 1024 to hold the returned text.
                SqlParameter Msg = new SqlParameter("@Msg", System.Data.SqlDbType.VarChar, 1024);
                Msg.Direction = System.Data.ParameterDirection.Output;
                // ExecuteSqlCommand returns a row count, which is ignored here; an error raised by
                // the procedure surfaces to the caller as an exception.
                db.Database.ExecuteSqlCommand("exec dbo.pppJob_6_DeleteAll @pk, @Msg output", pk, Msg);
            }
        }

        /// <summary>
        /// Same pattern as the spare part delete, against the task procedure; each call opens and
        /// disposes its own context.
        /// </summary>
        public static void DeleteAllJobTasks(string JobId)
        {
            using (EquipContext db = new EquipContext())
            {
                SqlParameter pk = new SqlParameter("@pk", JobId);
                SqlParameter Msg = new SqlParameter("@Msg", System.Data.SqlDbType.VarChar, 1024);
                Msg.Direction = System.Data.ParameterDirection.Output;
                db.Database.ExecuteSqlCommand("exec dbo.pppJob_4_DeleteAll @pk, @Msg output", pk, Msg);
            }
        }
        public static void AddJobSparePart(SparePartJobView sparePartJob, String userId)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            // The text starts with the procedure name without EXEC, which SQL Server accepts as
            // the first statement of a batch. The placeholders appended below pass arguments by
            // position, so their order in this text must follow the procedure's declared parameter
            // order. The SqlParameter names only bind each placeholder to its value.
            string Exec = "dbo.pppJob_6 ";
            // A null field is sent as DBNull.Value because a SqlParameter whose value is null is
            // not sent as SQL NULL; for example, a part with no OrderNo reaches the procedure with
            // NULL for @OrderNo.
            parameters.Add(new SqlParameter("@Pk", (object)sparePartJob.JobId ?? DBNull.Value)); Exec += "@Pk, ";
            parameters.Add(new SqlParameter("@UserId", userId)); Exec += "@UserId, ";
            SqlParameter Msg = new SqlParameter("@Msg", System.Data.SqlDbType.VarChar, 1024);
            Msg.Direction = System.Data.ParameterDirection.Output;
            parameters.Add(Msg);
            Exec += "@Msg output, ";
            parameters.Add(new SqlParameter("@JobId", (object)sparePartJob.JobId ?? DBNull.Value)); Exec += "@JobId, ";
            parameters.Add(new SqlParameter("@SparePartId", (object)sparePartJob.SparePartId ?? DBNull.Value)); Exec += "@SparePartId, ";
            parameters.Add(new SqlParameter("@NonStockPart", (object)sparePartJob.SparePartShortName ?? DBNull.Value)); Exec += "@NonStockPart, ";
            parameters.Add(new SqlParameter("@SparePartLocationId", (object)sparePartJob.SparePartLocationId ?? DBNull.Value)); Exec += "@SparePartLocationId, ";
            parameters.Add(new SqlParameter("@Quantity", (object)sparePartJob.Quantity ?? DBNull.Value)); Exec += "@Quantity, ";
            parameters.Add(new SqlParameter("@UnitPrice", (object)sparePartJob.UnitPrice ?? DBNull.Value)); Exec += "@UnitPrice, ";
            parameters.Add(new SqlParameter("@UnitPriceVAT", (object)sparePartJob.UnitPriceVAT ?? DBNull.Value)); Exec += "@UnitPriceVAT, ";
            parameters.Add(new SqlParameter("@OrderNo", (object)sparePartJob.OrderNo ?? DBNull.Value)); Exec += "@OrderNo, ";
            parameters.Add(new SqlParameter("@Notes", (object)sparePartJob.Notes ?? DBNull.Value)); Exec += "@Notes, ";
            parameters.Add(new SqlParameter("@DateUsed", (object)sparePartJob.DateUsed ?? DBNull.Value)); Exec += "@DateUsed, ";
            parameters.Add(new SqlParameter("@BudgetId", (object)sparePartJob.BudgetId ?? DBNull.Value)); Exec += "@BudgetId, ";
            parameters.Add(new SqlParameter("@SparePartJobStatusId", (object)sparePartJob.SparePartJobStatusId ?? DBNull.Value)); Exec += "@SparePartJobStatusId, ";
            parameters.Add(new SqlParameter("@RecommendStock", (object)sparePartJob.RecommendStock ?? DBNull.Value)); Exec += "@RecommendStock, ";
            // The last placeholder has no trailing comma, so adding an argument after it means
            // adding the comma here first.
            parameters.Add(new SqlParameter("@Billable", (object)sparePartJob.Billable ?? DBNull.Value)); Exec += "@Billable";

            EquipContext db = new EquipContext();
            // Only the order of the placeholders in Exec matters to the call; the order of the
            // array does not.
            db.Database.ExecuteSqlCommand(Exec, parameters.ToArray());
        }

        public static void AddJobTask(JobTask jobTask, string userId)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            string Exec = "dbo.pppJob_4 ";
            parameters.Add(new SqlParameter("@Pk", jobTask.JobId != null ? jobTask.JobId : (object)DBNull.Value));  Exec += "@Pk, ";
            parameters.Add(new SqlParameter("@UserId", userId)); Exec += "@UserId, ";
            SqlParameter Msg = new SqlParameter("@Msg", System.Data.SqlDbType.VarChar, 1024);
            Msg.Direction = System.Data.ParameterDirection.Output;
             parameters.Add(Msg); Exec += "@Msg output, ";
            parameters.Add(new SqlParameter("@JobId", jobTask.JobId != null ? jobTask.JobId : (object)DBNull.Value)); Exec += "@JobId, ";
             // Nullable value fields are tested with HasValue and reference fields with a null
             // check; both forms send DBNull.Value for a missing value, so a task without Hours
             // sends NULL for @Hours.
             parameters.Add(new SqlParameter("@JobTaskNo", !jobTask.JobTaskNo.HasValue ? (object)DBNull.Value : jobTask.JobTaskNo)); Exec += "@JobTaskNo, ";
            parameters.Add(new SqlParameter("@JobTaskStatusId", jobTask.JobTaskStatusId != null ? jobTask.JobTaskStatusId : (object)DBNull.Value)); Exec += "@JobTaskStatusId, ";
            parameters.Add(new SqlParameter("@JobTaskTypeId", jobTask.JobTaskTypeId != null ? jobTask.JobTaskTypeId : (object)DBNull.Value)); Exec += "@JobTaskTypeId, ";
             parameters.Add(new SqlParameter("@TaskStartDate", !jobTask.TaskStartDate.HasValue ? (object)DBNull.Value : jobTask.TaskStartDate)); Exec += "@TaskStartDate, ";
             parameters.Add(new SqlParameter("@TaskEndDate", !jobTask.TaskEndDate.HasValue ? (object)DBNull.Value : jobTask.TaskEndDate)); Exec += "@TaskEndDate, ";
             parameters.Add(new SqlParameter("@PersonnelId", jobTask.DoneById != null ? jobTask.DoneById : (object)DBNull.Value)); Exec += "@PersonnelId, ";
             parameters.Add(new SqlParameter("@Hours", !jobTask.Hours.HasValue ? (object)DBNull.Value : jobTask.Hours)); Exec += "@Hours, ";
            parameters.Add(new SqlParameter("@JobTaskDescription", jobTask.JobTaskDescription != null ? jobTask.JobTaskDescription : (object)DBNull.Value)); Exec += "@JobTaskDescription, ";
            parameters.Add(new SqlParameter("@HourlyRate", !jobTask.HourlyRate.HasValue ? (object)DBNull.Value : jobTask.HourlyRate)); Exec += "@HourlyRate, ";
            parameters.Add(new SqlParameter("@HourlyRateVAT", !jobTask.HourlyRateVAT.HasValue ? (object)DBNull.Value : jobTask.HourlyRateVAT)); Exec += "@HourlyRateVAT, ";
             parameters.Add(new SqlParameter("@Billable", !jobTask.Billable.HasValue ? (object)DBNull.Value : jobTask.Billable)); Exec += "@Billable, ";
             parameters.Add(new SqlParameter("@TravelHours", !jobTask.TravelHours.HasValue ? (object)DBNull.Value : jobTask.TravelHours)); Exec += "@TravelHours, ";
            // The argument list ends after @Mileage with a space instead of a comma.
            parameters.Add(new SqlParameter("@Mileage", !jobTask.Mileage.HasValue ? (object)DBNull.Value : jobTask.Mileage)); Exec += "@Mileage ";

            EquipContext db = new EquipContext();
            db.Database.ExecuteSqlCommand(Exec, parameters.ToArray());
        }
        /// <summary>
        /// Returns every vbJob row whose EquipmentId equals AssetId once both are trimmed, so "A1
        /// " matches "A1"; the list is empty when nothing matches.
        /// </summary>
        public List<vbJob> GetAllJobsByAssetId(String AssetId)
        {
            var db = new EquipContext();
             return db.vbJob.Where(j => j.EquipmentId.Trim() == AssetId.Trim()).ToList();
        }
    }
}
