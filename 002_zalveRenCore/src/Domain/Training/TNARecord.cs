/*
 * Holds a person and a model side by side with their training, assessment, self-certification and
 * review details, and the risk and policy flags that sit beside them. Unlike most domain classes
 * here, its counts and flags are plain int and bool, so a new instance reads zero and false until
 * set; only the dates are nullable. It carries no behaviour, and nothing in it relates one field
 * to another.
 */
using System;
namespace zalveRen.Core.Domain.Training
{
    public class TNARecord
    {
        #region Properties

        public string PersonnelId { get; set; }

        public string PersonnelShortName { get; set; }

        public string ModelId { get; set; }

        public string ModelShortName { get; set; }

        /// <summary>
        /// Both are plain ints, so an unset value reads 0, not null; this class does not relate the
        /// two.
        /// </summary>
        public int Validity { get; set; }

        public int TrainingValidityMonths { get; set; }

        public string StaffGradeShortName { get; set; }

        public string LocationShortName { get; set; }

        public string BranchShortName { get; set; }

        public string BrandShortName { get; set; }

        public string CategoryShortName { get; set; }

        public string PolicyCompetenceType { get; set; }

        public string PolicyCompetenceTypeClassId { get; set; }

        public string PolicyCompetenceMethod { get; set; }

        public string RequiredCompetenceTypeId { get; set; }

        public string RequiredCompetenceType { get; set; }

        public string AttainedCompetenceTypeId { get; set; }

        public string AttainedCompetenceType { get; set; }

        public bool Trained { get; set; }

        public DateTime? TrainingDate { get; set; }

        public string TrainerId { get; set; }

        public string Trainer { get; set; }

        public DateTime? AssessmentDate { get; set; }

        public string AssessorId { get; set; }

        public string Assessor { get; set; }

        public bool SelfCertified { get; set; }

        public DateTime? DeclarationDate { get; set; }

        public DateTime? VerificationDate { get; set; }

        public DateTime? AlternativeReviewDate { get; set; }

        public string RiskLevelShortName { get; set; }

        public string RiskLevelClassId { get; set; }

        /// <summary>
        /// One flag per risk level rather than a single value; this class does not tie them to
        /// RiskLevelShortName or RiskLevelClassId.
        /// </summary>
        public bool SelfCertifyHighRisk { get; set; }

        public bool SelfCertifyMediumRisk { get; set; }

        public bool SelfCertifyLowRisk { get; set; }

        public bool ProfessionalsCanSelfCertify { get; set; }

        public bool IsProfessional { get; set; }

        public bool MaternityLeave { get; set; }

        public bool LongTermLeave { get; set; }

        public string PersonnelCompetenceStatusId { get; set; }

        public string PersonnelCompetenceStatusShortName { get; set; }

        public string PersonnelCompetenceStatusClassId { get; set; }

        public DateTime? CalculatedReviewDate { get; set; }

        /// <summary>
        /// Red, Amber and Green are plain ints, each 0 until set; nothing here keeps them in step
        /// with each other or with the status fields.
        /// </summary>
        public int Red { get; set; }

        public int Amber { get; set; }

        public int Green { get; set; }

        public string TrainingManagerId { get; set; }

        /// <summary>
        /// Five location admin ids and then five branch admin ids, the same number of slots as
        /// Branch.TrainingAdmin1Id to TrainingAdmin5Id.
        /// </summary>
        public string LocationTrainingAdmin1Id { get; set; }

        public string LocationTrainingAdmin2Id { get; set; }

        public string LocationTrainingAdmin3Id { get; set; }

        public string LocationTrainingAdmin4Id { get; set; }

        public string LocationTrainingAdmin5Id { get; set; }

        public string BranchTrainingAdmin1Id { get; set; }

        public string BranchTrainingAdmin2Id { get; set; }

        public string BranchTrainingAdmin3Id { get; set; }

        public string BranchTrainingAdmin4Id { get; set; }

        public string BranchTrainingAdmin5Id { get; set; }

        #endregion
    }
}
