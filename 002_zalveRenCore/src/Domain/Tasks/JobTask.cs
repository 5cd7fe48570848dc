/*
 * Holds one job task flattened together with its job, equipment, brand, model and category
 * details. Most lookups appear twice, as an id and the matching short name, so the key and its
 * display text travel together. Dates, hours, rates, mileage and the billing flag are nullable and
 * stay null when no value is set. The class has no behaviour; whatever fills it sets every value.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace zalveRen.Core.Domain.Tasks
{
    public class JobTask
    {
        #region Properties

        public string JobTaskId { get; set; }

        public string JobId { get; set; }

        public string JobCode { get; set; }

        public string JobStatusId { get; set; }

        public string JobStatusShortName { get; set; }

        public string JobStatusClassId { get; set; }

        public string JobStatusClassShortName { get; set; }

        public string JobTypeId { get; set; }

        public string JobTypeShortName { get; set; }

        public string JobTypeClassId { get; set; }

        public string JobTypeClassShortName { get; set; }

        public string EquipmentId { get; set; }

        public string EquipmentCode { get; set; }

        public string SerialNo { get; set; }

        public string BrandId { get; set; }

        public string BrandShortName { get; set; }

        public string ModelId { get; set; }

        public string ModelShortName { get; set; }

        public string CategoryId { get; set; }

        public string CategoryShortName { get; set; }

        public DateTime? CallDate { get; set; }

        public DateTime? WorkStartDate { get; set; }

        public DateTime? WorkEndDate { get; set; }

        public DateTime? ClosedDate { get; set; }

        public string TechnicianId { get; set; }

        public string JobTechnician { get; set; }

        /// <summary>
        /// The task number is a nullable double, not an integer, so it is compared as a
        /// floating-point value.
        /// </summary>
        public double? JobTaskNo { get; set; }

        public string JobTaskStatusId { get; set; }

        public string JobTaskStatusShortName { get; set; }

        public string JobTaskStatusClassId { get; set; }

        public string JobTaskStatusClassShortName { get; set; }

        public string JobTaskTypeId { get; set; }

        public string JobTaskTypeShortName { get; set; }

        public string JobTaskTypeClassId { get; set; }

        public string JobTaskTypeClassShortName { get; set; }

        public string DoneById { get; set; }

        public string DoneBy { get; set; }

        public string JobTaskDescription { get; set; }

        public DateTime? TaskStartDate { get; set; }

        public DateTime? TaskEndDate { get; set; }

        public double? Hours { get; set; }

        /// <summary>
        /// The Column attribute maps this to the SQL Server money type, which is why it is a
        /// decimal while the other numeric fields are doubles.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal? HourlyRate { get; set; }

        /// <summary>
        /// A double beside the decimal HourlyRate, so arithmetic that mixes the two needs an
        /// explicit cast.
        /// </summary>
        public double? HourlyRateVAT { get; set; }

        public double? TravelHours { get; set; }

        public double? Mileage { get; set; }

        public bool? Billable { get; set; }

        public string SiteIdPath { get; set; }

        #endregion
    }
}
