/*
 * Maps one row of the CompetenceGroupTNA table, recording for a person, competence group and model
 * the authorisation, training, assessment and certification state. The row is identified by four
 * string ids taken together. Every other field is nullable, so an unset value reads back as null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace zalveRen.Core.Domain.Organisation
{
	[Table("CompetenceGroupTNA")]
	public class CompetenceGroupTNA 
	{
		/// <summary>
		/// The four [Key] properties form one composite key, and Column Order 0 to 3 fixes their
		/// sequence. Lookups by key must supply the values in that order.
		/// </summary>
		[Key()]
		[Column(Order = 0)]
		[StringLength(50)]
		public string CompetenceGroupTNAId { get; set; }
		[Key()]
		[Column(Order = 1)]
		[StringLength(50)]
		public string CompetenceGroupId { get; set; }
		[Key()]
		[Column(Order = 2)]
		[StringLength(50)]
		public string PersonnelId { get; set; }
		[Key()]
		[Column(Order = 3)]
		[StringLength(50)]
		public string ModelId { get; set; }
		public bool? AuthorisedUser { get; set; }
		public DateTime? EffectiveDate { get; set; }
		public bool? Competent { get; set; }
		public bool? SelfCertified { get; set; }
		public bool? Trained { get; set; }
		public DateTime? TrainingDate { get; set; }
		[StringLength(50)]
		public string TrainerId { get; set; }
		public DateTime? RefresherTrainingDate { get; set; }
		public DateTime? CertificationDate { get; set; }
		public DateTime? AssessmentDate { get; set; }
		[StringLength(50)]
		public string AssessorId { get; set; }
		public bool? Inactive { get; set; }
		[StringLength(50)]
		public string RequiredCompetenceTypeId { get; set; }
		[StringLength(50)]
		public string AttainedCompetenceTypeId { get; set; }
		public DateTime? ModificationDate { get; set; }
	}
}
