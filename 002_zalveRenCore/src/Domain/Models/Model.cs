/*
 * Declares two persistence classes: Model, mapped to the table Model, holds a record's own
 * columns, mostly string ids and nullable scalars; vbModel, mapped to vbModel, repeats many of
 * those columns and adds short-name and code columns beside the ids, plus RBMValue and class ids
 * that Model lacks. The attributes drive the mapping: StringLength caps text columns and feeds
 * validation, Column(TypeName) picks SQL Server storage types, and Key with Column(Order) builds
 * vbModel's two-part key. The only logic is vbModel's unmapped TrainingRiskName fallback.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace zalveRen.Core.Domain.Models
{
    /// <summary>
    /// Table fixes the relation name to Model. No property carries [Key], so the key must come from
    /// convention; under Entity Framework's Id or ClassNameId rule that is ModelId, and renaming
    /// the class or that property could leave the entity with no key.
    /// </summary>
    [Table("Model")]
    public class Model
    {
        /// <summary>
        /// Id and code columns in both classes are strings of at most 50 characters, so any value
        /// copied into them must fit that length.
        /// </summary>
        [StringLength(50)]
        public string ModelId { get; set; }

        [StringLength(50)]
        public string ModelCode { get; set; }

        [StringLength(255)]
        public string ModelShortName { get; set; }

        /// <summary>
        /// ntext is SQL Server's unbounded Unicode text type, so these columns have no length cap,
        /// but SQL Server cannot compare, sort or group ntext directly, so queries that order or
        /// filter on them by equality fail on the server.
        /// </summary>
        [Column(TypeName = "ntext")]
        public string ModelLongName { get; set; }

        [Column(TypeName = "ntext")]
        public string ModelDescription { get; set; }

        [Column(TypeName = "ntext")]
        public string ModelNotes { get; set; }

        /// <summary>
        /// smalldatetime keeps only minute precision and a narrower range than datetime, so seconds
        /// are rounded on save and DateTime values outside that range are rejected by the server.
        /// </summary>
        [Column(TypeName = "smalldatetime")]
        public DateTime? ModelIssueDate { get; set; }

        [StringLength(50)]
        public string ModelVersion { get; set; }

        [StringLength(50)]
        public string OwnerId { get; set; }

        [StringLength(50)]
        public string GroupId { get; set; }

        /// <summary>
        /// The three rights values are nullable 16-bit integers; nothing here limits them beyond
        /// short's range.
        /// </summary>
        public short? OwnerRights { get; set; }

        public short? GroupRights { get; set; }

        public short? WorldRights { get; set; }

        [StringLength(50)]
        public string CategoryId { get; set; }

        [StringLength(50)]
        public string BrandId { get; set; }

        [StringLength(50)]
        public string ParentId { get; set; }

        [Column(TypeName = "ntext")]
        public string Path { get; set; }

        [Column(TypeName = "ntext")]
        public string PathName { get; set; }

        [StringLength(50)]
        public string CENumber { get; set; }

        public bool? CEMarked { get; set; }

        public int? Life { get; set; }

        [Column(TypeName = "ntext")]
        public string Accessories { get; set; }

        /// <summary>
        /// money is SQL Server's fixed four-decimal-place currency type, so a decimal such as
        /// 12.34567 is stored as 12.3457.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal? ListPrice { get; set; }

        [Column(TypeName = "smalldatetime")]
        public DateTime? ListPriceDate { get; set; }

        public int? DepreciationPeriod { get; set; }

        [Column(TypeName = "ntext")]
        public string Image { get; set; }

        public int? ImageMode { get; set; }

        [Column(TypeName = "money")]
        public decimal? LifecycleCost { get; set; }

        [Column(TypeName = "money")]
        public decimal? AnnualMaintenanceCost { get; set; }

        public int? LeadTime { get; set; }

        [StringLength(50)]
        public string TeamId { get; set; }

        [StringLength(50)]
        public string ProtectionTypeId { get; set; }

        [StringLength(50)]
        public string ElectricalClassId { get; set; }

        [StringLength(50)]
        public string PPQId { get; set; }

        /// <summary>
        /// CreationDate, ModificationDate and EndOfLife carry no TypeName, so their column type is
        /// the mapper's default for DateTime rather than the smalldatetime used by the issue and
        /// list-price dates.
        /// </summary>
        public DateTime? CreationDate { get; set; }

        public DateTime? ModificationDate { get; set; }

        [Column(TypeName = "money")]
        public decimal? ReplacementCost { get; set; }

        public bool? Inactive { get; set; }

        public DateTime? EndOfLife { get; set; }

        [Column(TypeName = "ntext")]
        public string Picture { get; set; }

        public int? PictureMode { get; set; }

        [StringLength(50)]
        public string DecontamActionId { get; set; }

        public int? WarrantyPeriod { get; set; }

        public bool? PPM { get; set; }

        public double? MajorServiceTime { get; set; }

        public double? MinorServiceTime { get; set; }

        public bool? HasBattery { get; set; }

        [StringLength(50)]
        public string PPMTemplateId { get; set; }

        public int? ServiceIntervalMonths { get; set; }

        [StringLength(50)]
        public string RiskLevelId { get; set; }

        /// <summary>
        /// ExpenditureType is a nullable int here but a required string key part on vbModel, so
        /// moving a value between the two classes needs a conversion.
        /// </summary>
        public int? ExpenditureType { get; set; }

        public bool? SinglePatientUse { get; set; }

        [StringLength(50)]
        public string TechnologyId { get; set; }

        public bool? SynchWithRFID { get; set; }

        public double? OtherServiceTime { get; set; }

        [StringLength(50)]
        public string DeviceAdminGroupId { get; set; }

        [Column(TypeName = "money")]
        public decimal? PPMFixedPrice { get; set; }

        /// <summary>
        /// The VAT fields are double, not money-mapped decimal, so C# will not multiply them by a
        /// price property without an explicit cast.
        /// </summary>
        public double? PPMFixedPriceVAT { get; set; }

        [StringLength(50)]
        public string TrainingRiskId { get; set; }

        [Column(TypeName = "money")]
        public decimal? FullyCompPPMFixedPrice { get; set; }

        public double? FullyCompPPMFixedPriceVAT { get; set; }

        public int? TrainingValidityMonths { get; set; }

        public int? RBMLikelihood { get; set; }

        public int? RBMConsequence { get; set; }

        [Column(TypeName = "ntext")]
        public string Picture2 { get; set; }

        public int? PictureMode2 { get; set; }

        public bool? PatientData { get; set; }

        public bool? IsTestEquipment { get; set; }

        [StringLength(50)]
        public string PreferredPPMScheduleId { get; set; }

        [StringLength(50)]
        public string GTIN { get; set; }

        [StringLength(50)]
        public string CatalogueNo { get; set; }
    }

    /// <summary>
    /// Pairs most ids with the matching lookup's short name and often its code, values Model does
    /// not store, and carries no navigation properties.
    /// </summary>
    [Table("vbModel")]
    public class vbModel
    {
        /// <summary>
        /// ModelId is the first part of a composite key whose second part is ExpenditureType;
        /// Column(Order) fixes that order, so two rows with the same ModelId and different
        /// ExpenditureType are separate entities.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [StringLength(50)]
        public string ModelId { get; set; }

        [StringLength(50)]
        public string ModelCode { get; set; }

        [StringLength(255)]
        public string ModelShortName { get; set; }

        [StringLength(50)]
        public string GTIN { get; set; }

        [StringLength(50)]
        public string CatalogueNo { get; set; }

        [Column(TypeName = "ntext")]
        public string ModelLongName { get; set; }

        [Column(TypeName = "ntext")]
        public string ModelDescription { get; set; }

        [Column(TypeName = "ntext")]
        public string ModelNotes { get; set; }

        [StringLength(50)]
        public string BrandId { get; set; }

        [StringLength(255)]
        public string BrandShortName { get; set; }

        [StringLength(50)]
        public string BrandCode { get; set; }

        [StringLength(50)]
        public string CategoryId { get; set; }

        [StringLength(255)]
        public string CategoryShortName { get; set; }

        [StringLength(50)]
        public string CategoryCode { get; set; }

        [StringLength(50)]
        public string CENumber { get; set; }

        public bool? CEMarked { get; set; }

        public bool? PPM { get; set; }

        [StringLength(50)]
        public string ProtectionTypeId { get; set; }

        [StringLength(255)]
        public string ProtectionTypeShortName { get; set; }

        [StringLength(50)]
        public string ElectricalClassId { get; set; }

        [StringLength(255)]
        public string ElectricalClassShortName { get; set; }

        public bool? HasBattery { get; set; }

        [StringLength(50)]
        public string PPQId { get; set; }

        [StringLength(255)]
        public string PPQShortName { get; set; }

        public int? Life { get; set; }

        [Column(TypeName = "ntext")]
        public string Accessories { get; set; }

        [Column(TypeName = "money")]
        public decimal? ListPrice { get; set; }

        [Column(TypeName = "smalldatetime")]
        public DateTime? ListPriceDate { get; set; }

        public int? WarrantyPeriod { get; set; }

        [Column(TypeName = "money")]
        public decimal? ReplacementCost { get; set; }

        public int? DepreciationPeriod { get; set; }

        /// <summary>
        /// The second key column is a string of at most 7 characters, unlike Model's nullable int
        /// of the same name; as a key part it must be non-null for an entity to be tracked.
        /// </summary>
        [Key]
        [Column(Order = 1)]
        [StringLength(7)]
        public string ExpenditureType { get; set; }

        [Column(TypeName = "money")]
        public decimal? LifecycleCost { get; set; }

        [Column(TypeName = "money")]
        public decimal? AnnualMaintenanceCost { get; set; }

        [Column(TypeName = "money")]
        public decimal? PPMFixedPrice { get; set; }

        public double? PPMFixedPriceVAT { get; set; }

        [Column(TypeName = "money")]
        public decimal? FullyCompPPMFixedPrice { get; set; }

        public double? FullyCompPPMFixedPriceVAT { get; set; }

        public int? LeadTime { get; set; }

        [StringLength(50)]
        public string TeamId { get; set; }

        [StringLength(255)]
        public string TeamShortName { get; set; }

        [StringLength(50)]
        public string TeamCode { get; set; }

        [StringLength(50)]
        public string ParentId { get; set; }

        /// <summary>
        /// Parent holds the parent's short name, alongside ParentId and ParentCode.
        /// </summary>
        [StringLength(255)]
        public string Parent { get; set; }

        [StringLength(50)]
        public string ParentCode { get; set; }

        public DateTime? EndOfLife { get; set; }

        [StringLength(50)]
        public string DecontamActionId { get; set; }

        [StringLength(255)]
        public string DecontamActionShortName { get; set; }

        public double? MajorServiceTime { get; set; }

        public double? MinorServiceTime { get; set; }

        public double? OtherServiceTime { get; set; }

        public int? ServiceIntervalMonths { get; set; }

        [StringLength(50)]
        public string PPMTemplateId { get; set; }

        [StringLength(255)]
        public string TemplateShortName { get; set; }

        [StringLength(50)]
        public string PreferredPPMScheduleId { get; set; }

        [StringLength(255)]
        public string PPMScheduleShortName { get; set; }

        [StringLength(50)]
        public string RiskLevelId { get; set; }

        [StringLength(255)]
        public string RiskLevelShortName { get; set; }

        [StringLength(50)]
        public string RiskLevelClassId { get; set; }

        [StringLength(255)]
        public string RiskLevelClassShortName { get; set; }

        public int? RBMLikelihood { get; set; }

        public int? RBMConsequence { get; set; }

        /// <summary>
        /// RBMValue is read from the relation as stored; this class does not compute it from
        /// RBMLikelihood and RBMConsequence.
        /// </summary>
        public int? RBMValue { get; set; }

        [StringLength(50)]
        public string TrainingRiskId { get; set; }

        [StringLength(255)]
        public string TrainingRisk { get; set; }

        [StringLength(50)]
        public string TrainingRiskClassId { get; set; }

        [StringLength(255)]
        public string TrainingRiskClass { get; set; }

        /// <summary>
        /// Computed on each read and never persisted: returns TrainingRisk when it has text,
        /// otherwise RiskLevelShortName, which may itself be null. For example, TrainingRisk ""
        /// with RiskLevelShortName "High" gives "High".
        /// </summary>
        [NotMapped]
        [StringLength(255)]
        public string TrainingRiskName
        {
            get
            {
                // IsNullOrEmpty treats an empty string like null, so a stored empty TrainingRisk
                // still falls back, while a whitespace-only value is returned as it is.
                if (!string.IsNullOrEmpty(this.TrainingRisk))
                {
                    return this.TrainingRisk;
                }
                else
                {
                    return this.RiskLevelShortName;
                }
            }
        }

        public int? TrainingValidityMonths { get; set; }

        [StringLength(50)]
        public string DeviceAdminGroupId { get; set; }

        [StringLength(255)]
        public string DeviceAdminGroupShortName { get; set; }

        public bool? SinglePatientUse { get; set; }

        public bool? PatientData { get; set; }

        public bool? IsTestEquipment { get; set; }

        [StringLength(50)]
        public string TechnologyId { get; set; }

        [StringLength(255)]
        public string TechnologyShortName { get; set; }

        public bool? SynchWithRFID { get; set; }

        public bool? Inactive { get; set; }
    }
}
