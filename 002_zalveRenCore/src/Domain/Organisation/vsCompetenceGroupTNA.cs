/*
 * Holds rows keyed by competence group, person and four flags. Each row carries the person's
 * names, grade, site, location and branch, the group's brand, model, category and risk level,
 * competence types and method, training and assessment details, a status, and four counters. With
 * no [Table] attribute, the relation name comes from the mapper's conventions for the class name.
 * PK, despite its name, is a nullable Guid outside the six-column key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace zalveRen.Core.Domain.Organisation
{
    public class vsCompetenceGroupTNA
    {
        /// <summary>
        /// PK is nullable and not marked [Key], so it plays no part in identity: two entities with
        /// the same PK but different key columns stay distinct.
        /// </summary>
        public Guid? PK { get; set; }

        /// <summary>
        /// This is the first of six key columns, ordered 0 to 5 by Column(Order):
        /// CompetenceGroupId, PersonnelId, IsProfessional, MaternityLeave, LongTermLeave,
        /// ProfessionalsCanSelfCertify.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [StringLength(50)]
        public string CompetenceGroupId { get; set; }

        [StringLength(50)]
        public string CompetenceGroupCode { get; set; }

        [StringLength(255)]
        public string CompetenceGroupShortName { get; set; }

        public int? Validity { get; set; }

        public int? TrainingValidityMonths { get; set; }

        /// <summary>
        /// Column maps this property to a column whose name contains a space, which a C# identifier
        /// cannot hold; the property name can change as long as the Column name still matches.
        /// </summary>
        [StringLength(50)]
        [Column("Employee No")]
        public string Employee_No { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(50)]
        public string PersonnelId { get; set; }

        [StringLength(255)]
        public string PersonnelShortName { get; set; }

        [StringLength(100)]
        public string FirstName { get; set; }

        [StringLength(100)]
        public string MiddleName { get; set; }

        [StringLength(100)]
        public string LastName { get; set; }

        [StringLength(50)]
        public string StaffGradeId { get; set; }

        [StringLength(255)]
        public string StaffGradeShortName { get; set; }

        /// <summary>
        /// These key flags are non-nullable bools, so a null in the source fails materialisation,
        /// and the same person and group with a different flag value form a separate entity.
        /// </summary>
        [Key]
        [Column(Order = 2)]
        public bool IsProfessional { get; set; }

        [Key]
        [Column(Order = 3)]
        public bool MaternityLeave { get; set; }

        [Key]
        [Column(Order = 4)]
        public bool LongTermLeave { get; set; }

        [StringLength(50)]
        public string SiteId { get; set; }

        [StringLength(255)]
        public string SiteShortName { get; set; }

        [StringLength(50)]
        public string LocationId { get; set; }

        [StringLength(255)]
        public string LocationShortName { get; set; }

        [StringLength(50)]
        public string BranchId { get; set; }

        [StringLength(255)]
        public string BranchShortName { get; set; }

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

        [StringLength(50)]
        public string RiskLevelId { get; set; }

        [StringLength(255)]
        public string RiskLevelShortName { get; set; }

        [StringLength(50)]
        public string RiskLevelClassId { get; set; }

        [StringLength(50)]
        public string PolicyCompetenceTypeId { get; set; }

        [StringLength(255)]
        public string PolicyCompetenceType { get; set; }

        [StringLength(50)]
        public string PolicyCompetenceTypeClassId { get; set; }

        [StringLength(50)]
        public string PolicyCompetenceMethodId { get; set; }

        [StringLength(255)]
        public string PolicyCompetenceMethod { get; set; }

        [StringLength(50)]
        public string TrainingId { get; set; }

        [StringLength(255)]
        public string TrainingShortName { get; set; }

        [StringLength(50)]
        public string RequiredCompetenceTypeId { get; set; }

        [StringLength(255)]
        public string RequiredCompetenceType { get; set; }

        [StringLength(50)]
        public string RequiredCompetenceTypeClassId { get; set; }

        [StringLength(50)]
        public string AttainedCompetenceTypeId { get; set; }

        [StringLength(255)]
        public string AttainedCompetenceType { get; set; }

        [StringLength(50)]
        public string AttainedCompetenceTypeClassId { get; set; }

        /// <summary>
        /// Trained and SelfCertified are nullable, so null is a third state distinct from false.
        /// </summary>
        public bool? Trained { get; set; }

        public DateTime? TrainingDate { get; set; }

        [StringLength(50)]
        public string TrainerId { get; set; }

        [StringLength(255)]
        public string Trainer { get; set; }

        public bool? SelfCertified { get; set; }

        public DateTime? AssessmentDate { get; set; }

        [StringLength(50)]
        public string AssessorId { get; set; }

        [StringLength(255)]
        public string Assessor { get; set; }

        public DateTime? DeclarationDate { get; set; }

        public DateTime? VerificationDate { get; set; }

        public DateTime? RefresherTrainingDate { get; set; }

        public DateTime? RefresherTrainingDate2 { get; set; }

        [StringLength(50)]
        public string PersonnelCompetenceStatusId { get; set; }

        [StringLength(255)]
        public string PersonnelCompetenceStatusShortName { get; set; }

        [StringLength(50)]
        public string PersonnelCompetenceStatusClassId { get; set; }

        /// <summary>
        /// These three self-certify flags are nullable and outside the key, unlike
        /// ProfessionalsCanSelfCertify.
        /// </summary>
        public bool? SelfCertifyHighRisk { get; set; }

        public bool? SelfCertifyMediumRisk { get; set; }

        public bool? SelfCertifyLowRisk { get; set; }

        /// <summary>
        /// ProfessionalsCanSelfCertify is the sixth key column even though it is declared last
        /// among the keys.
        /// </summary>
        [Key]
        [Column(Order = 5)]
        public bool ProfessionalsCanSelfCertify { get; set; }

        /// <summary>
        /// Red, Amber, Green and Inactive are nullable ints read as stored; nothing in this class
        /// derives or checks them.
        /// </summary>
        public int? Red { get; set; }

        public int? Amber { get; set; }

        public int? Green { get; set; }

        public int? Inactive { get; set; }
    }
}
