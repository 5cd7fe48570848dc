/*
 * Keeps an editable list of job tasks in the ASP.NET session under "JobTask", so every call needs
 * HttpContext.Current with session state. GetAllByJobId fills the list from the database.
 * AddJobTask inserts or updates a task in the list, and DeleteJobTask removes one, without writing
 * to the database. The static GetJobTasks returns the whole list, which can hold tasks of several
 * jobs.
 */
using System;
using System.Linq;
using System.Web;
using zalveRen.Core.Domain.Tasks;
using zalveRen.Data;
using System.Collections.Generic;

namespace zalveRen.Business.Service.Job
{
    public class JobTasksService
    {
        private bool isJobTaskNull
        {
            get { return System.Web.HttpContext.Current.Session["JobTask"] == null; }
        }

        private List<JobTask> jobTasks
        {
            get { return (List<JobTask>)System.Web.HttpContext.Current.Session["JobTask"]; }
            set { System.Web.HttpContext.Current.Session["JobTask"] = value; }
        }

        /// <summary>
        /// Returns null when no list has been stored in the session yet.
        /// </summary>
        public static List<JobTask> GetJobTasks()
        {
            return (List<JobTask>)System.Web.HttpContext.Current.Session["JobTask"];
        }

        /// <summary>
        /// One context per service instance, used only by GetAllByJobId.
        /// </summary>
        private EquipContext db = new EquipContext();

        public JobTasksService()
        {
        }



        /// <summary>
        /// When the session already holds any task for this job, only those in-memory tasks are
        /// returned and the database is not read, so edits made here win. When it holds none, the
        /// job's stored tasks are appended and returned. A job whose tasks were all deleted here is
        /// therefore reloaded on the next call.
        /// </summary>
        public List<JobTask> GetAllByJobId(string jobId)
        {
            if (isJobTaskNull)
            {
                // The database query compares ids exactly, while the in-memory checks below trim
                // both sides.
                var result = db.JobTask.Where(s => s.JobId == jobId);
                jobTasks = result.ToList();
                return jobTasks;
            }
            if (jobTasks.Any(s => s.JobId.Trim() == jobId.Trim()))
            {
                return jobTasks.Where(s => s.JobId.Trim() == jobId.Trim()).ToList();
            }
            var storedTasks = db.JobTask.Where(s => s.JobId == jobId);
            jobTasks.AddRange(storedTasks.ToList());
            return storedTasks.ToList();
        }

        public void AddJobTask(string JobTaskId, string JobId, Nullable<double> JobTaskNo, string JobTaskDescription, string DoneBy, Nullable<double> Hours, Nullable<System.DateTime> TaskStartDate, Nullable<System.DateTime> TaskEndDate, string JobTaskStatusShortName, string JobTaskTypeShortName, Nullable<decimal> HourlyRate, Nullable<double> HourlyRateVAT, Nullable<double> TravelHours, Nullable<double> Mileage, bool Billable, string DoneById, string JobTaskStatusId, string JobTaskTypeId)
        {
            // The session list is created here when GetAllByJobId has not filled it yet.
            if (isJobTaskNull)
            {
                jobTasks = new List<JobTask>();
            }
            // A JobTaskId already in the list updates that task in place; otherwise a new task
            // gets a fresh GUID, and the JobTaskId argument is not kept.
            var jobTask = jobTasks.Find(s => s.JobTaskId == JobTaskId);
            if (jobTask == null)
            {
                jobTask = new JobTask();
                jobTask.JobTaskId = System.Guid.NewGuid().ToString();
                jobTasks.Add(jobTask);
            }

            jobTask.JobId = JobId;
            // A task number below 1 is stored as null; the amounts below keep any value above 0,
            // so 0.5 hours is kept, and 0 or negatives become null.
            jobTask.JobTaskNo = JobTaskNo >= 1? JobTaskNo : null;
            jobTask.JobTaskDescription = JobTaskDescription;
            jobTask.DoneBy = DoneBy;
            jobTask.DoneById = DoneById;
            jobTask.Hours = Hours > 0 ? Hours : null;
            // DateTime.MinValue, the default of a non-nullable DateTime, is treated the same as no
            // date.
            jobTask.TaskStartDate = (TaskStartDate == null || TaskStartDate == System.DateTime.MinValue) ? null : TaskStartDate;
            jobTask.TaskEndDate = (TaskEndDate == null || TaskEndDate == System.DateTime.MinValue) ? null : TaskEndDate;
            jobTask.JobTaskStatusShortName = JobTaskStatusShortName;
            jobTask.JobTaskStatusId = JobTaskStatusId;
            jobTask.JobTaskTypeId = JobTaskTypeId;
            jobTask.JobTaskTypeShortName = JobTaskTypeShortName;
            jobTask.HourlyRate = HourlyRate > 0M? HourlyRate : null;
            jobTask.HourlyRateVAT = HourlyRateVAT > 0? HourlyRateVAT : null;
            jobTask.TravelHours = TravelHours > 0? TravelHours : null;
            jobTask.Mileage = Mileage > 0 ? Mileage : null;
            jobTask.Billable = Billable;
        }

        /// <summary>
        /// Removes the task from the session list only; nothing is deleted from the database. An
        /// unknown id or an empty session does nothing.
        /// </summary>
        public void DeleteJobTask(string jobTaskID)
        {
            if (isJobTaskNull)
            {
                return;
            }
            var jobTask = jobTasks.Find(s => s.JobTaskId == jobTaskID);
            if (jobTask != null)
            {
                jobTasks.Remove(jobTask);
            }
        }
    }
}
