/*
 * Mutable record for a spare part job status, holding its codes and names, descriptive text, issue
 * date and version, ownership and rights, a class id, timestamps and an inactive flag. Every
 * member is a settable auto-property with no checks.
 */
using System;

namespace zalveRen.Core.Domain.Job
{
    public class SparePartJobStatus
    {
        public string SparePartJobStatusId { get; set; }

        public string SparePartJobStatusCode { get; set; }

        public string SparePartJobStatusShortName { get; set; }

        public string SparePartJobStatusLongName { get; set; }

        public string SparePartJobStatusDescription { get; set; }

        public string SparePartJobStatusNotes { get; set; }

        public DateTime? SparePartJobStatusIssueDate { get; set; }

        public string SparePartJobStatusVersion { get; set; }

        public string OwnerId { get; set; }

        public string GroupId { get; set; }

        public short? OwnerRights { get; set; }

        public short? GroupRights { get; set; }

        public short? WorldRights { get; set; }

        /// <summary>
        /// A string id for the status class, with nothing here requiring it to be set.
        /// </summary>
        public string SparePartJobStatusClassId { get; set; }

        public DateTime? CreationDate { get; set; }

        public DateTime? ModificationDate { get; set; }

        /// <summary>
        /// A nullable bool, so readers must choose how to treat null, which is neither true nor
        /// false.
        /// </summary>
        public bool? Inactive { get; set; }
    }
}
