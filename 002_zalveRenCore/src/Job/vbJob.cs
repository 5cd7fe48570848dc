/*
 * Maps one row of the vbJob table for Entity Framework 6 code-first. Each property becomes a
 * column, and the data annotations set the table name, the key, string lengths and SQL types. The
 * row is flat: status, equipment, caller, contractor, courier and budget data appear as id fields
 * beside text fields, with no navigation properties, so EF loads a job without joins but keeps
 * nothing in step between them. The key is composite: JobId plus ten non-nullable flag columns, so
 * EF identifies a row only by all eleven values together. Amounts are decimal while their VAT
 * companions are double, which affects any arithmetic over them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace zalveRen.Core.Job
{
    /// <summary>
    /// The explicit table name matters because EF6's default convention would otherwise look for
    /// the pluralized class name, vbJobs.
    /// </summary>
    [Table("vbJob")]
    public class vbJob
    {
        /// <summary>
        /// This is the first of eleven key parts. With more than one [Key], EF6 needs Column(Order)
        /// on each key part and fails model building without it. Orders 0 to 10 also fix the
        /// argument order for DbSet.Find, so a lookup is Find(jobId, visualInspection, est,
        /// calibration, ..., invoiced, billable), with JobId first and Billable last.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [StringLength(50)]
        public string JobId { get; set; }

        /// <summary>
        /// StringLength sets the nvarchar size for code-first and also acts as an EF validation
        /// rule. With default validation on, saving a 51-character OwnerId throws
        /// DbEntityValidationException before any SQL is sent.
        /// </summary>
        [StringLength(50)]
        public string OwnerId { get; set; }

        [StringLength(50)]
        public string GroupId { get; set; }

        /// <summary>
        /// The three rights values are nullable smallint columns. Null is distinct from 0 here, so
        /// readers must choose how to treat a missing value.
        /// </summary>
        public short? OwnerRights { get; set; }

        public short? GroupRights { get; set; }

        public short? WorldRights { get; set; }

        [StringLength(50)]
        public string JobCode { get; set; }

        /// <summary>
        /// Lookups in this class use a pair pattern: an Id of up to 50 characters and a ShortName
        /// of up to 255. No foreign key or navigation property links the two, so code that changes
        /// JobStatusId must set JobStatusShortName itself if they are to agree.
        /// </summary>
        [StringLength(50)]
        public string JobStatusId { get; set; }

        [StringLength(255)]
        public string JobStatusShortName { get; set; }

        [StringLength(50)]
        public string JobStatusClassId { get; set; }

        [StringLength(255)]
        public string JobStatusClassShortName { get; set; }

        [StringLength(50)]
        public string JobPriorityId { get; set; }

        [StringLength(255)]
        public string JobPriorityShortName { get; set; }

        [StringLength(50)]
        public string JobPriorityClassId { get; set; }

        [StringLength(255)]
        public string JobPriorityClassShortName { get; set; }

        [StringLength(50)]
        public string JobTypeId { get; set; }

        [StringLength(255)]
        public string JobTypeShortName { get; set; }

        [StringLength(50)]
        public string JobTypeClassId { get; set; }

        [StringLength(255)]
        public string JobTypeClassShortName { get; set; }

        /// <summary>
        /// The equipment and Asset* fields describe the item the job concerns. They are separate
        /// from the Caller* site, location, organisation and branch fields further down, so the two
        /// sets can hold different values for one job.
        /// </summary>
        [StringLength(50)]
        public string EquipmentId { get; set; }

        [StringLength(50)]
        public string EquipmentCode { get; set; }

        [StringLength(50)]
        public string SerialNo { get; set; }

        [StringLength(50)]
        public string AssetNo { get; set; }

        [StringLength(50)]
        public string ConfigNo { get; set; }

        [StringLength(255)]
        public string EquipmentStatusShortName { get; set; }

        [StringLength(50)]
        public string BrandId { get; set; }

        [StringLength(255)]
        public string BrandShortName { get; set; }

        [StringLength(50)]
        public string ModelId { get; set; }

        [StringLength(255)]
        public string ModelShortName { get; set; }

        [StringLength(50)]
        public string CategoryId { get; set; }

        [StringLength(255)]
        public string CategoryShortName { get; set; }

        [StringLength(255)]
        public string RiskLevelShortName { get; set; }

        [StringLength(50)]
        public string AssetSiteId { get; set; }

        [StringLength(255)]
        public string AssetSite { get; set; }

        [StringLength(50)]
        public string AssetLocationId { get; set; }

        [StringLength(255)]
        public string AssetLocation { get; set; }

        [StringLength(50)]
        public string AssetOrganisationId { get; set; }

        [StringLength(255)]
        public string AssetOrganisation { get; set; }

        [StringLength(50)]
        public string AssetBranchId { get; set; }

        [StringLength(255)]
        public string AssetBranch { get; set; }

        [StringLength(50)]
        public string SupportLevelId { get; set; }

        [StringLength(255)]
        public string SupportLevelShortName { get; set; }

        /// <summary>
        /// Plain DateTime? maps to the provider's default date column type. An unset date stays
        /// null, not DateTime.MinValue, which SQL Server's datetime type cannot store and would
        /// reject on save.
        /// </summary>
        public DateTime? CreationDate { get; set; }

        public DateTime? CallDate { get; set; }

        [StringLength(50)]
        public string TakenById { get; set; }

        [StringLength(255)]
        public string TakenBy { get; set; }

        [StringLength(255)]
        public string Caller { get; set; }

        [StringLength(50)]
        public string CallerTel { get; set; }

        [StringLength(255)]
        public string CallerEMail { get; set; }

        [StringLength(50)]
        public string CallerRef { get; set; }

        [StringLength(50)]
        public string DecontamCertNo { get; set; }

        [StringLength(50)]
        public string CallerContactId { get; set; }

        [StringLength(255)]
        public string CallerContact { get; set; }

        [StringLength(50)]
        public string CallerSiteId { get; set; }

        [StringLength(255)]
        public string CallerSite { get; set; }

        [StringLength(50)]
        public string CallerLocationId { get; set; }

        [StringLength(255)]
        public string CallerLocation { get; set; }

        /// <summary>
        /// The caller organisation id is paired with CallerProvider, not a CallerOrganisation
        /// column as in the Asset block. Code that copies asset fields to caller fields must map
        /// this name by hand.
        /// </summary>
        [StringLength(50)]
        public string CallerOrganisationId { get; set; }

        [StringLength(255)]
        public string CallerProvider { get; set; }

        [StringLength(50)]
        public string CallerBranchId { get; set; }

        [StringLength(255)]
        public string CallerBranch { get; set; }

        [StringLength(50)]
        public string TechContactId { get; set; }

        [StringLength(255)]
        public string TechContact { get; set; }

        [StringLength(50)]
        public string TeamId { get; set; }

        [StringLength(255)]
        public string TeamShortName { get; set; }

        [StringLength(50)]
        public string TeamCode { get; set; }

        /// <summary>
        /// ntext columns have no length limit and no StringLength rule, so EF does not validate
        /// their size. SQL Server cannot compare or sort ntext directly, so LINQ queries that order
        /// by or test equality on these properties can fail on the server.
        /// </summary>
        [Column(TypeName = "ntext")]
        public string ReportedFault { get; set; }

        [Column(TypeName = "ntext")]
        public string WorkDone { get; set; }

        [Column(TypeName = "ntext")]
        public string FaultFound { get; set; }

        [Column(TypeName = "ntext")]
        public string AssetCondition { get; set; }

        /// <summary>
        /// This is the first of ten key flags. Because they are key columns, EF6 throws when a
        /// tracked entity has one of them changed. Changing a flag through EF means removing the
        /// entity and adding one with the new values.
        /// </summary>
        [Key]
        [Column(Order = 1)]
        public bool VisualInspection { get; set; }

        [Key]
        [Column(Order = 2)]
        public bool EST { get; set; }

        [Key]
        [Column(Order = 3)]
        public bool Calibration { get; set; }

        /// <summary>
        /// Key flags are non-nullable, so every row needs a value for each of them. A false flag
        /// still counts for identity: two rows with the same JobId that differ only here are
        /// different entities to EF. Rows equal in all eleven key values come back from one context
        /// as the same instance.
        /// </summary>
        [Key]
        [Column(Order = 4)]
        public bool FunctionalCheck { get; set; }

        [Key]
        [Column(Order = 5)]
        public bool EquipmentUnavailable { get; set; }

        [Key]
        [Column(Order = 6)]
        public bool Callout { get; set; }

        [Key]
        [Column(Order = 7)]
        public bool PPMCarriedOut { get; set; }

        /// <summary>
        /// This class enforces no order between these dates, so, for example, a WorkEndDate before
        /// WorkStartDate is accepted and saved.
        /// </summary>
        public DateTime? PlannedDate { get; set; }

        public DateTime? ResponseDate { get; set; }

        public DateTime? PossessionDate { get; set; }

        public DateTime? WorkStartDate { get; set; }

        public DateTime? WorkEndDate { get; set; }

        public DateTime? ClosedDate { get; set; }

        public DateTime? ReturnToCallerDate { get; set; }

        public DateTime? WarrantyEndDate { get; set; }

        [StringLength(50)]
        public string TechnicianId { get; set; }

        [StringLength(255)]
        public string Technician { get; set; }

        /// <summary>
        /// Hours are double while the matching rates and costs are decimal money. A cost derived
        /// from them needs an explicit cast, as in TechnicianHours 2.5 times (double)TechnicianRate
        /// 40 gives 100.
        /// </summary>
        public double? TechnicianHours { get; set; }

        [StringLength(50)]
        public string AssistantId { get; set; }

        [StringLength(255)]
        public string Assistant { get; set; }

        public double? AssistantHours { get; set; }

        [StringLength(50)]
        public string SupervisorId { get; set; }

        [StringLength(255)]
        public string Supervisor { get; set; }

        public double? SupervisionHours { get; set; }

        public double? OvertimeHours { get; set; }

        [StringLength(50)]
        public string PPMScheduleId { get; set; }

        [StringLength(255)]
        public string PPMScheduleShortName { get; set; }

        [StringLength(50)]
        public string MeterReading { get; set; }

        [StringLength(50)]
        public string FaultTypeId { get; set; }

        [StringLength(255)]
        public string FaultTypeShortName { get; set; }

        [StringLength(50)]
        public string FaultCauseId { get; set; }

        [StringLength(255)]
        public string FaultCauseShortName { get; set; }

        /// <summary>
        /// Rates and costs are decimal mapped to SQL money, which holds four decimal places, so
        /// finer fractions are lost on save.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal? TechnicianRate { get; set; }

        /// <summary>
        /// Each VAT companion is a double next to a decimal amount. C# has no implicit conversion
        /// between them, so TechnicianCost * (decimal)TechnicianCostVAT needs the cast. Because
        /// both are nullable, the lifted operator yields null when either side is null, so a
        /// missing VAT value makes the product null.
        /// </summary>
        public double? TechnicianRateVAT { get; set; }

        [Column(TypeName = "money")]
        public decimal? TechnicianCost { get; set; }

        public double? TechnicianCostVAT { get; set; }

        [Column(TypeName = "money")]
        public decimal? AssistantRate { get; set; }

        public double? AssistantRateVAT { get; set; }

        [Column(TypeName = "money")]
        public decimal? AssistantCost { get; set; }

        public double? AssistantCostVAT { get; set; }

        [Column(TypeName = "money")]
        public decimal? SupervisorRate { get; set; }

        public double? SupervisorRateVAT { get; set; }

        [Column(TypeName = "money")]
        public decimal? SupervisorCost { get; set; }

        public double? SupervisorCostVAT { get; set; }

        [Column(TypeName = "money")]
        public decimal? TaskCost { get; set; }

        public double? TaskCostVAT { get; set; }

        [Column(TypeName = "money")]
        public decimal? AdditionalLabourCost { get; set; }

        public double? AdditionalLabourCostVAT { get; set; }

        /// <summary>
        /// Totals are stored columns, not computed here. Nothing ties TotalLabourCost to the
        /// technician, assistant, supervisor, task and additional amounts, so changing one part
        /// leaves the total as it was unless code updates it too.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal? TotalLabourCost { get; set; }

        public double? TotalLabourCostVAT { get; set; }

        [Column(TypeName = "money")]
        public decimal? PartsCost { get; set; }

        public double? PartsCostVAT { get; set; }

        [Column(TypeName = "money")]
        public decimal? MiscellaneousCost { get; set; }

        public double? MiscellaneousCostVAT { get; set; }

        [Column(TypeName = "ntext")]
        public string MiscellaneousCostNotes { get; set; }

        [Column(TypeName = "money")]
        public decimal? TotalTravelCost { get; set; }

        public double? TotalTravelCostVAT { get; set; }

        [Column(TypeName = "money")]
        public decimal? FixedTravelCost { get; set; }

        public double? FixedTravelCostVAT { get; set; }

        /// <summary>
        /// Mileage is double and MileageRate is decimal. With Mileage 100 and MileageRate 0.45, a
        /// MileageCost of 45 needs (decimal)Mileage * MileageRate, and this class does no such
        /// calculation itself.
        /// </summary>
        public double? Mileage { get; set; }

        [StringLength(50)]
        public string VehicleCode { get; set; }

        [Column(TypeName = "money")]
        public decimal? MileageRate { get; set; }

        public double? MileageRateVAT { get; set; }

        [Column(TypeName = "money")]
        public decimal? MileageCost { get; set; }

        public double? MileageCostVAT { get; set; }

        public double? TravelHours { get; set; }

        [Column(TypeName = "money")]
        public decimal? HourlyTravelRate { get; set; }

        public double? HourlyTravelRateVAT { get; set; }

        [Column(TypeName = "money")]
        public decimal? HourlyTravelCost { get; set; }

        public double? HourlyTravelCostVAT { get; set; }

        /// <summary>
        /// TotalJobCost is likewise stored, not derived from the labour, parts, miscellaneous and
        /// travel totals above it.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal? TotalJobCost { get; set; }

        public double? TotalJobCostVAT { get; set; }

        [StringLength(50)]
        public string OEMJobSheetNo { get; set; }

        [StringLength(50)]
        public string ContractId { get; set; }

        [StringLength(50)]
        public string ContractCode { get; set; }

        /// <summary>
        /// The first supplier block has no suffix, while its two repeats use 2 and 3. The id names
        /// also differ in form (ContractorId against Contractor2Id, AcceptanceById against
        /// AcceptanceBy2Id), so code handling all three blocks cannot build names by appending a
        /// number to the first block's names.
        /// </summary>
        [StringLength(50)]
        public string ContractorId { get; set; }

        [StringLength(255)]
        public string Contractor { get; set; }

        [StringLength(255)]
        public string ApprovedBy { get; set; }

        [StringLength(50)]
        public string QuotationNo { get; set; }

        /// <summary>
        /// smalldatetime stores only to the minute and has a narrower range than datetime. Seconds
        /// are dropped, and out-of-range values fail when saved; the same holds for QuotationDate2
        /// and QuotationDate3.
        /// </summary>
        [Column(TypeName = "smalldatetime")]
        public DateTime? QuotationDate { get; set; }

        [StringLength(50)]
        public string OrderNo { get; set; }

        public DateTime? OrderDate { get; set; }

        [StringLength(50)]
        public string DeliveryNo { get; set; }

        public DateTime? DeliveryDate { get; set; }

        /// <summary>
        /// These three billing flags follow the same key rule as the inspection flags. Setting
        /// Invoiced to true on a tracked job is a key change, not an ordinary update.
        /// </summary>
        [Key]
        [Column(Order = 8)]
        public bool XCharged { get; set; }

        [Key]
        [Column(Order = 9)]
        public bool Invoiced { get; set; }

        [Key]
        [Column(Order = 10)]
        public bool Billable { get; set; }

        [StringLength(50)]
        public string InvoiceNo { get; set; }

        public DateTime? InvoiceDate { get; set; }

        /// <summary>
        /// InvoiceAmount and its VAT companion follow the same decimal and double split as the
        /// labour costs, and the suffixed repeats of this pair follow it too.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal? InvoiceAmount { get; set; }

        public double? InvoiceAmountVAT { get; set; }

        public DateTime? InvoicePaymentDate { get; set; }

        public DateTime? AcceptanceTestDate { get; set; }

        [StringLength(50)]
        public string AcceptanceById { get; set; }

        [StringLength(255)]
        public string AcceptedBy { get; set; }

        [StringLength(50)]
        public string Contractor2Id { get; set; }

        [StringLength(255)]
        public string Contractor2 { get; set; }

        [StringLength(255)]
        public string ApprovedBy2 { get; set; }

        [StringLength(50)]
        public string QuotationNo2 { get; set; }

        [Column(TypeName = "smalldatetime")]
        public DateTime? QuotationDate2 { get; set; }

        [StringLength(50)]
        public string OrderNo2 { get; set; }

        public DateTime? OrderDate2 { get; set; }

        [StringLength(50)]
        public string DeliveryNo2 { get; set; }

        public DateTime? DeliveryDate2 { get; set; }

        [StringLength(50)]
        public string InvoiceNo2 { get; set; }

        public DateTime? InvoiceDate2 { get; set; }

        [Column(TypeName = "money")]
        public decimal? InvoiceAmount2 { get; set; }

        public double? InvoiceAmount2VAT { get; set; }

        public DateTime? InvoicePaymentDate2 { get; set; }

        public DateTime? AcceptanceTestDate2 { get; set; }

        [StringLength(50)]
        public string AcceptanceBy2Id { get; set; }

        [StringLength(255)]
        public string AcceptedBy2 { get; set; }

        [StringLength(50)]
        public string Contractor3Id { get; set; }

        [StringLength(255)]
        public string Contractor3 { get; set; }

        [StringLength(255)]
        public string ApprovedBy3 { get; set; }

        [StringLength(50)]
        public string QuotationNo3 { get; set; }

        [Column(TypeName = "smalldatetime")]
        public DateTime? QuotationDate3 { get; set; }

        [StringLength(50)]
        public string OrderNo3 { get; set; }

        public DateTime? OrderDate3 { get; set; }

        [StringLength(50)]
        public string DeliveryNo3 { get; set; }

        public DateTime? DeliveryDate3 { get; set; }

        [StringLength(50)]
        public string InvoiceNo3 { get; set; }

        public DateTime? InvoiceDate3 { get; set; }

        [Column(TypeName = "money")]
        public decimal? InvoiceAmount3 { get; set; }

        public double? InvoiceAmount3VAT { get; set; }

        public DateTime? InvoicePaymentDate3 { get; set; }

        public DateTime? AcceptanceTestDate3 { get; set; }

        [StringLength(50)]
        public string AcceptanceBy3Id { get; set; }

        [StringLength(255)]
        public string AcceptedBy3 { get; set; }

        /// <summary>
        /// The two budget blocks follow the Id, Code and ShortName pattern, with no link between
        /// them or to any budget record.
        /// </summary>
        [StringLength(50)]
        public string BudgetId { get; set; }

        [StringLength(50)]
        public string BudgetCode { get; set; }

        [StringLength(255)]
        public string BudgetShortName { get; set; }

        [StringLength(50)]
        public string Budget2Id { get; set; }

        [StringLength(50)]
        public string Budget2Code { get; set; }

        [StringLength(255)]
        public string Budget2ShortName { get; set; }

        [Column(TypeName = "ntext")]
        public string JobNotes { get; set; }

        [StringLength(50)]
        public string CustomerId { get; set; }

        [StringLength(255)]
        public string CustomerShortName { get; set; }

        [StringLength(50)]
        public string CustomerContractId { get; set; }

        [StringLength(50)]
        public string CustomerContractCode { get; set; }

        [StringLength(50)]
        public string CustomerOrderNo { get; set; }

        [StringLength(50)]
        public string HazardId { get; set; }

        [StringLength(50)]
        public string HazardCode { get; set; }

        [Column(TypeName = "ntext")]
        public string Miscellaneous { get; set; }

        [StringLength(50)]
        public string JobSort { get; set; }

        [StringLength(50)]
        public string JobGroupId { get; set; }

        [StringLength(255)]
        public string JobGroupShortName { get; set; }

        [StringLength(50)]
        public string CheckedById { get; set; }

        [StringLength(255)]
        public string CheckedBy { get; set; }

        public double? PCDowntime { get; set; }

        [StringLength(50)]
        public string PatientId { get; set; }

        [StringLength(50)]
        public string PatientCode { get; set; }

        [StringLength(255)]
        public string PatientName { get; set; }

        /// <summary>
        /// The 306 limit is checked by validation and sizes the column in the same way as the 50
        /// and 255 limits.
        /// </summary>
        [StringLength(306)]
        public string PatientDetails { get; set; }

        [StringLength(50)]
        public string DispatchId { get; set; }

        [StringLength(50)]
        public string DispatchCode { get; set; }

        /// <summary>
        /// Courier1 and Courier2 are parallel blocks of the same shape and suffix naming, so
        /// handling written for one applies field by field to the other. Their From and To fields
        /// are unbounded ntext.
        /// </summary>
        [StringLength(50)]
        public string Courier1Id { get; set; }

        [StringLength(255)]
        public string Courier1 { get; set; }

        [StringLength(50)]
        public string Courier1OrderNo { get; set; }

        [StringLength(50)]
        public string Courier1TrackingNo { get; set; }

        [Column(TypeName = "ntext")]
        public string Courier1From { get; set; }

        [Column(TypeName = "ntext")]
        public string Courier1To { get; set; }

        /// <summary>
        /// Courier costs are money decimals with double VAT companions, as with the other amounts,
        /// and have the same cast and null rules.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal? Courier1Cost { get; set; }

        public double? Courier1CostVAT { get; set; }

        public DateTime? Courier1CallDate { get; set; }

        public DateTime? Courier1DispatchDate { get; set; }

        public DateTime? Courier1DeliveryDate { get; set; }

        public DateTime? Courier1PaymentDate { get; set; }

        [StringLength(50)]
        public string Courier2Id { get; set; }

        [StringLength(255)]
        public string Courier2 { get; set; }

        [StringLength(50)]
        public string Courier2OrderNo { get; set; }

        [StringLength(50)]
        public string Courier2TrackingNo { get; set; }

        [Column(TypeName = "ntext")]
        public string Courier2From { get; set; }

        [Column(TypeName = "ntext")]
        public string Courier2To { get; set; }

        [Column(TypeName = "money")]
        public decimal? Courier2Cost { get; set; }

        public double? Courier2CostVAT { get; set; }

        public DateTime? Courier2CallDate { get; set; }

        public DateTime? Courier2DispatchDate { get; set; }

        public DateTime? Courier2DeliveryDate { get; set; }

        public DateTime? Courier2PaymentDate { get; set; }

        /// <summary>
        /// These are three nullable int columns; this class gives them no range, so any int value
        /// or null can be stored.
        /// </summary>
        public int? Red { get; set; }

        public int? Amber { get; set; }

        public int? Green { get; set; }

        /// <summary>
        /// Inactive is nullable, unlike the key flags, so it has three states. A filter of Inactive
        /// != true keeps false and null rows, while Inactive == false drops the null ones.
        /// </summary>
        public bool? Inactive { get; set; }

        /// <summary>
        /// These three path fields are unbounded text with no rule on their content in this class.
        /// </summary>
        [Column(TypeName = "ntext")]
        public string LocationIdPath { get; set; }

        [Column(TypeName = "ntext")]
        public string BranchIdPath { get; set; }

        [Column(TypeName = "ntext")]
        public string SiteIdPath { get; set; }

        [StringLength(255)]
        public string ClassificationShortName { get; set; }

        /// <summary>
        /// Estimates sit beside the actual figures with no link between them. Comparing
        /// EstimatedCost with TotalJobCost is decimal to decimal, and comparing EstimatedHours with
        /// TechnicianHours is double to double, so neither comparison needs a cast; a null on
        /// either side makes the comparison false.
        /// </summary>
        public double? EstimatedHours { get; set; }

        [Column(TypeName = "money")]
        public decimal? EstimatedCost { get; set; }
    }
}
