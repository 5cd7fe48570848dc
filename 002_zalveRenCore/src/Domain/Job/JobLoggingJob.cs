/*
 * Captures the details of one logged call: when it came in, the caller's name, phone, reference
 * and email, the site, location and equipment ids, the reported fault, a priority id and a job
 * type name.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System;

namespace zalveRen.Core.Domain.Job
{
    /// <summary>
    /// Marked with the attribute so runtime serializers that require it accept instances, and every
    /// property type here can be serialized.
    /// </summary>
    [Serializable]
    public class JobLoggingJob
    {
        /// <summary>
        /// CallDate and DeconCert are non-nullable, so they default to DateTime.MinValue and false
        /// when not assigned.
        /// </summary>
        public DateTime CallDate { get; set; }

        public string Caller { get; set; }

        public string CallerTel { get; set; }

        public string CallerREF { get; set; }

        public string CallerEmail { get; set; }

        public string CallerSiteId { get; set; }

        public string CallerLocationId { get; set; }

        public string EquipmentId { get; set; }

        public string ReportedFault { get; set; }

        public string JobPriorityId { get; set; }

        public string JobTypeShortName { get; set; }

        public bool DeconCert { get; set; }
    }
}
