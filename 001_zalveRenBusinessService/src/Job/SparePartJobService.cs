/*
 * Keeps a session list of job spare parts under "SparePartJob", and under "SparePartJobId" the
 * trimmed ids of the jobs already loaded into it. The constructor creates both lists when they are
 * missing. GetAllByJobId loads each job's rows from the database once per session. AddSparePart
 * and DeleteSparePart then change only the in-memory list. The remaining methods are single-row
 * database lookups that return null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using zalveRen.Core.Job;
using zalveRen.Data;
using zalveRen.Core.Domain.Job;


namespace zalveRen.Business.Service.Job
{
    public class SparePartJobService
    {
        private Boolean isSparePartsNull
        {
            get { return System.Web.HttpContext.Current.Session["SparePartJob"] == null; }            
        }

        private List<SparePartJobView> spareParts
        {
            get { return (List<SparePartJobView>)System.Web.HttpContext.Current.Session["SparePartJob"]; }
            set { System.Web.HttpContext.Current.Session["SparePartJob"] = value; }
        }

        public static List<SparePartJobView> GetSpareParts()
        {
            return (List<SparePartJobView>)System.Web.HttpContext.Current.Session["SparePartJob"];
        }
        private Boolean isSparePartJobIdNull
        {
            get { return System.Web.HttpContext.Current.Session["SparePartJobId"] == null; }
        }

        /// <summary>
        /// An id in this list means the session already holds that job's parts, even if all of them
        /// have since been deleted.
        /// </summary>
        private List<string> loadedJobIds
        {
            get { return (List<string>)System.Web.HttpContext.Current.Session["SparePartJobId"]; }
            set { System.Web.HttpContext.Current.Session["SparePartJobId"] = value; }
        }
        private EquipContext db = new EquipContext();
        public SparePartJobService()
        {
            if (isSparePartsNull)
            {
                spareParts = new List<SparePartJobView>();
            }
            if (isSparePartJobIdNull)
            {
                loadedJobIds = new List<string>();
            }
        }

        
        /// <summary>
        /// Once a job is marked loaded, its parts come only from the session; after DeleteSparePart
        /// removes a job's last part, this returns an empty list instead of reloading.
        /// </summary>
        public List<SparePartJobView> GetAllByJobId(string jobId)
        {
            if (loadedJobIds.Any(s => s == jobId.Trim()))
            {
                return spareParts.Where(p => p.JobId.Trim() == jobId.Trim()).ToList();                
            }

            // Entries for this job already in the list, such as ones added before the first load,
            // are dropped before the stored rows are appended.
            spareParts.RemoveAll(s => s.JobId.Trim() == jobId.Trim());
            var jobSpareParts = db.SparePartJob.Where(p => p.JobId.Trim() == jobId.Trim()).ToList();
            spareParts.AddRange(jobSpareParts);
            // The id is stored trimmed to match the trimmed comparison in the check above.
            loadedJobIds.Add(jobId.Trim());
            return jobSpareParts.ToList();            
        }

        public Budget GetSparePartBudgetbyId(string budgetId)
        {
            return db.Budget.FirstOrDefault(b=>b.BudgetId == budgetId);
        }

        public void AddSparePart(SparePartJobView jobSparePart)
        {
            // A null, empty or whitespace id gets a new GUID, so the bracket trim below never sees
            // null.
            if (String.IsNullOrWhiteSpace(jobSparePart.SparePartJobId))
            {
                jobSparePart.SparePartJobId = Guid.NewGuid().ToString();
            }
            // The incoming id may arrive wrapped in square brackets; they are stripped before the
            // lookup, so the stored object keeps the plain id that later lookups and deletes use.
            jobSparePart.SparePartJobId = jobSparePart.SparePartJobId.Trim(new char[] {'[', ']'});
            var sparePart = spareParts.FirstOrDefault(s => s.SparePartJobId == jobSparePart.SparePartJobId);
            if (sparePart == null)
            {
                spareParts.Add(jobSparePart);
            }
            else
            {
                // An existing entry with the same id is replaced by the new object, which moves
                // that part to the end of the list.
                spareParts.Remove(sparePart);
                spareParts.Add(jobSparePart);
            }
        }

        public void DeleteSparePart(string sparePartJobId)
        {
            if (isSparePartsNull)
            {
                return;
            }
            var sparePart = spareParts.Find(s=>s.SparePartJobId == sparePartJobId);
            if (sparePart != null)
            {
                spareParts.Remove(sparePart);
            }
        }
        public vbSparePart GetSparePartbyId(string SparePartId)
        {
            
            return db.vbSparePart.FirstOrDefault(s => s.SparePartId == SparePartId);
        }
        /// <summary>
        /// Matches on SparePartId and returns the first location row for that part, or null.
        /// </summary>
        public SparePartLocation GetSparePartLocationbyId(string SparePartId)
        {
            return db.SparePartLocation.FirstOrDefault(s => s.SparePartId == SparePartId);
        }
        public SparePartLocation GetSparePartLocationbyBinId(string LocationId)
        {
            // Matches the given id against FixedKey.
            return db.SparePartLocation.FirstOrDefault(s => s.FixedKey == LocationId);
        }
        public SparePartJobStatus GetSparePartJobStatusById(string SparePartJobStatusId)
        {
            // Matches the argument against SparePartJobStatusClassId.
            return db.SparePartJobStatus.FirstOrDefault(s => s.SparePartJobStatusClassId == SparePartJobStatusId);
        }
    }
}
