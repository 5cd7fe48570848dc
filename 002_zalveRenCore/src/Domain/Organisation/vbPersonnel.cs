/*
 * Maps the vbPersonnel table as a wide personnel record keyed by PersonnelId. Beside each related
 * id (salutation, type, organisation, branch, site, location, team, manager, training manager) it
 * carries that record's short name and usually its code, so one row holds what is needed for
 * display. It also holds contact details, staffing dates, cost rates, working-time figures and
 * leave flags, all of them nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace zalveRen.Core.Domain.Organisation
{
	[Table("vbPersonnel")]
	public class vbPersonnel 
	{
		/// <summary>
		/// This is the only [Key], so each row stands for one PersonnelId.
		/// </summary>
		[Key()]
		[StringLength(50)]
		public string PersonnelId { get; set; }
		[StringLength(50)]
		public string OwnerId { get; set; }
		[StringLength(50)]
		public string GroupId { get; set; }
		public short? OwnerRights { get; set; }
		public short? GroupRights { get; set; }
		public short? WorldRights { get; set; }
		[StringLength(50)]
		public string PersonnelCode { get; set; }
		/// <summary>
		/// Related records come as id, short name and code triples limited to 50, 255 and 50
		/// characters.
		/// </summary>
		[StringLength(50)]
		public string SalutationId { get; set; }
		[StringLength(255)]
		public string SalutationShortName { get; set; }
		[StringLength(50)]
		public string SalutationCode { get; set; }
		/// <summary>
		/// Name parts allow 100 characters each, while PersonnelShortName allows 255. This class
		/// computes no display name, unlike Personnel.PersonnelName.
		/// </summary>
		[StringLength(100)]
		public string FirstName { get; set; }
		[StringLength(100)]
		public string MiddleName { get; set; }
		[StringLength(100)]
		public string LastName { get; set; }
		[StringLength(255)]
		public string PersonnelShortName { get; set; }
		[Column(TypeName="ntext")]
		public string PersonnelLongName { get; set; }
		[Column(TypeName="ntext")]
		public string PersonnelDescription { get; set; }
		[Column(TypeName="ntext")]
		public string PersonnelNotes { get; set; }
		[StringLength(50)]
		public string PersonnelTypeId { get; set; }
		[StringLength(255)]
		public string PersonnelTypeShortName { get; set; }
		[StringLength(50)]
		public string PersonnelTypeCode { get; set; }
		[StringLength(50)]
		public string OrganisationId { get; set; }
		[StringLength(255)]
		public string OrganisationShortName { get; set; }
		[StringLength(50)]
		public string OrganisationCode { get; set; }
		[StringLength(50)]
		public string BranchId { get; set; }
		[StringLength(255)]
		public string BranchShortName { get; set; }
		[StringLength(50)]
		public string BranchCode { get; set; }
		[StringLength(50)]
		public string SiteId { get; set; }
		[StringLength(255)]
		public string SiteShortName { get; set; }
		[StringLength(50)]
		public string SiteCode { get; set; }
		[StringLength(50)]
		public string LocationId { get; set; }
		[StringLength(255)]
		public string LocationShortName { get; set; }
		[StringLength(50)]
		public string LocationCode { get; set; }
		[StringLength(50)]
		public string TeamId { get; set; }
		[StringLength(255)]
		public string TeamShortName { get; set; }
		[StringLength(50)]
		public string TeamCode { get; set; }
		public bool? IsStaff { get; set; }
		/// <summary>
		/// Money columns map to nullable decimal. SQL Server money keeps four decimal places, so
		/// finer fractions are rounded when saved.
		/// </summary>
		[Column(TypeName="money")]
		public decimal? TravelCost { get; set; }
		[Column(TypeName="money")]
		public decimal? MileageCost { get; set; }
		[Column(TypeName="money")]
		public decimal? LabourCost { get; set; }
		[Column(TypeName="money")]
		public decimal? AssistantCost { get; set; }
		[Column(TypeName="money")]
		public decimal? SupervisorCost { get; set; }
		/// <summary>
		/// Manager and TrainingManager hold 255-character strings next to their ids, and the
		/// training manager has no code column.
		/// </summary>
		[StringLength(50)]
		public string ManagerId { get; set; }
		[StringLength(255)]
		public string Manager { get; set; }
		[StringLength(50)]
		public string ManagerCode { get; set; }
		[StringLength(50)]
		public string TrainingManagerId { get; set; }
		[StringLength(255)]
		public string TrainingManager { get; set; }
		/// <summary>
		/// Address is unbounded ntext while the other contact fields are limited: Extn1 and Extn2
		/// at 20 characters, and the Tel, Mobile, Fax and Bleep fields at 50.
		/// </summary>
		[Column(TypeName="ntext")]
		public string Address { get; set; }
		[StringLength(50)]
		public string PostCode { get; set; }
		[StringLength(255)]
		public string URL { get; set; }
		[StringLength(255)]
		public string EMail { get; set; }
		[StringLength(50)]
		public string Tel1 { get; set; }
		[StringLength(20)]
		public string Extn1 { get; set; }
		[StringLength(50)]
		public string Mobile1 { get; set; }
		[StringLength(50)]
		public string Tel2 { get; set; }
		[StringLength(20)]
		public string Extn2 { get; set; }
		[StringLength(50)]
		public string Mobile2 { get; set; }
		[StringLength(50)]
		public string Fax { get; set; }
		[StringLength(50)]
		public string Bleep { get; set; }
		[Column(TypeName="ntext")]
		public string Contact1 { get; set; }
		[Column(TypeName="ntext")]
		public string Contact2 { get; set; }
		[Column(TypeName="ntext")]
		public string Contact3 { get; set; }
		[StringLength(50)]
		public string Payroll { get; set; }
		[StringLength(255)]
		public string DomainLogin { get; set; }
		/// <summary>
		/// StartDate and LeavingDate are independent nullable dates, and nothing here checks their
		/// order.
		/// </summary>
		public DateTime? StartDate { get; set; }
		public DateTime? LeavingDate { get; set; }
		[StringLength(50)]
		public string StaffGradeId { get; set; }
		[StringLength(255)]
		public string StaffGradeShortName { get; set; }
		public bool? IsProfessional { get; set; }
		public bool? IsTrainer { get; set; }
		/// <summary>
		/// Working-time and leave figures are nullable doubles with no unit or range enforced by
		/// this class.
		/// </summary>
		public double? WholeTimeEquivalent { get; set; }
		public double? TargetHours { get; set; }
		public double? AnnualLeave { get; set; }
		public bool? MaternityLeave { get; set; }
		public bool? LongTermLeave { get; set; }
		/// <summary>
		/// Two nullable long values and two nullable int values, stored as given with no relation
		/// enforced between them.
		/// </summary>
		public long? DTCLastJobCode { get; set; }
		public long? DTCLastEquipmentCode { get; set; }
		public int? DTCMaxJobs { get; set; }
		public int? DTCMaxEquipment { get; set; }
		public bool? Inactive { get; set; }
		/// <summary>
		/// SiteIdPath is unbounded ntext, unlike SiteId, which is capped at 50 characters.
		/// </summary>
		[Column(TypeName="ntext")]
		public string SiteIdPath { get; set; }
	}
}
