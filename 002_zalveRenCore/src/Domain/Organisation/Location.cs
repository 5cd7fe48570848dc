/*
 * Maps the Location table: identity and names, hierarchy, contact details, priority figures, a
 * weekly schedule and links to related records by string id. Attributes set column lengths and SQL
 * Server types. Long text goes to unbounded ntext columns and the issue date to smalldatetime.
 * Every flag, number and date is nullable, so an unset column reads back as null rather than false
 * or zero.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace zalveRen.Core.Domain.Organisation
{
	[Table("Location")]
	public class Location 
	{
		/// <summary>
		/// No [Key] attribute is given, so key detection is left to convention, which recognises a
		/// property named after the class plus Id.
		/// </summary>
		[StringLength(50)]
		public string LocationId { get; set; }
		[StringLength(50)]
		public string LocationCode { get; set; }
		[StringLength(255)]
		public string LocationShortName { get; set; }
		[Column(TypeName="ntext")]
		public string LocationLongName { get; set; }
		[Column(TypeName="ntext")]
		public string LocationDescription { get; set; }
		[Column(TypeName="ntext")]
		public string LocationNotes { get; set; }
		/// <summary>
		/// smalldatetime keeps only whole minutes and a narrower range than DateTime. Seconds are
		/// rounded off, and out-of-range values fail when saved.
		/// </summary>
		[Column(TypeName="smalldatetime")]
		public DateTime? LocationIssueDate { get; set; }
		[StringLength(50)]
		public string LocationVersion { get; set; }
		[StringLength(50)]
		public string OwnerId { get; set; }
		[StringLength(50)]
		public string GroupId { get; set; }
		public short? OwnerRights { get; set; }
		public short? GroupRights { get; set; }
		public short? WorldRights { get; set; }
		[StringLength(50)]
		public string SiteId { get; set; }
		/// <summary>
		/// ParentId, Path and PathName are stored independently; this class derives none of them
		/// from the others.
		/// </summary>
		[StringLength(50)]
		public string ParentId { get; set; }
		[Column(TypeName="ntext")]
		public string Path { get; set; }
		[Column(TypeName="ntext")]
		public string PathName { get; set; }
		[Column(TypeName="ntext")]
		public string Address { get; set; }
		[StringLength(50)]
		public string PostCode { get; set; }
		[StringLength(50)]
		public string CountryId { get; set; }
		[StringLength(255)]
		public string URL { get; set; }
		[StringLength(255)]
		public string EMail { get; set; }
		[StringLength(50)]
		public string Tel1 { get; set; }
		[StringLength(20)]
		public string Extn1 { get; set; }
		[StringLength(50)]
		public string Tel2 { get; set; }
		[StringLength(20)]
		public string Extn2 { get; set; }
		[StringLength(50)]
		public string Fax { get; set; }
		[StringLength(50)]
		public string Mobile1 { get; set; }
		[StringLength(50)]
		public string Mobile2 { get; set; }
		[StringLength(50)]
		public string Bleep { get; set; }
		[StringLength(50)]
		public string ContactId { get; set; }
		[StringLength(50)]
		public string BranchId { get; set; }
		[StringLength(50)]
		public string LocationTypeId { get; set; }
		[StringLength(50)]
		public string TeamId { get; set; }
		[StringLength(50)]
		public string DefaultSparePartLocationId { get; set; }
		[StringLength(50)]
		public string CustomerId { get; set; }
		public double? Area { get; set; }

		[StringLength(50)]
		public string RoomNo { get; set; }
		public DateTime? CreationDate { get; set; }
		public DateTime? ModificationDate { get; set; }
		public bool? Inactive { get; set; }
		public int? MaintenanceWeek { get; set; }
		public DateTime? LastAuditDate { get; set; }
		public bool? AnnonymousLogin { get; set; }
		/// <summary>
		/// Three response and three turnaround values, one each for High, Medium and Low, as
		/// nullable doubles with no unit or ordering enforced here.
		/// </summary>
		public double? PriorityResponse_High { get; set; }
		public double? PriorityResponse_Medium { get; set; }
		public double? PriorityResponse_Low { get; set; }
		public double? PriorityTurnaround_High { get; set; }
		public double? PriorityTurnaround_Medium { get; set; }
		public double? PriorityTurnaround_Low { get; set; }
		/// <summary>
		/// Each weekday, and holidays, has a nullable flag and a start and end DateTime. The class
		/// does not check that end follows start or that times are set when the flag is true.
		/// </summary>
		public bool? Monday { get; set; }
		public DateTime? MondayStart { get; set; }
		public DateTime? MondayEnd { get; set; }
		public bool? Tuesday { get; set; }
		public DateTime? TuesdayStart { get; set; }
		public DateTime? TuesdayEnd { get; set; }
		public bool? Wednesday { get; set; }
		public DateTime? WednesdayStart { get; set; }
		public DateTime? WednesdayEnd { get; set; }
		public bool? Thursday { get; set; }
		public DateTime? ThursdayStart { get; set; }
		public DateTime? ThursdayEnd { get; set; }
		public bool? Friday { get; set; }
		public DateTime? FridayStart { get; set; }
		public DateTime? FridayEnd { get; set; }
		public bool? Saturday { get; set; }
		public DateTime? SaturdayStart { get; set; }
		public DateTime? SaturdayEnd { get; set; }
		public bool? Sunday { get; set; }
		public DateTime? SundayStart { get; set; }
		public DateTime? SundayEnd { get; set; }
		public bool? Holidays { get; set; }
		public DateTime? HolidayStart { get; set; }
		public DateTime? HolidayEnd { get; set; }
		public bool? AutoManageLoans { get; set; }
		[StringLength(50)]
		public string PPMScheduleId { get; set; }
		public bool? SynchWithRFID { get; set; }
		public bool? SynchWithMobileDevice { get; set; }
		[StringLength(50)]
		public string BudgetId { get; set; }
		/// <summary>
		/// A GS1 global location number: 13 digits.
		/// </summary>
		[StringLength(13)]
		public string GS1_GLN { get; set; }
		/// <summary>
		/// The five training admin ids carry no StringLength, unlike the other id fields, so no
		/// length limit is declared for them.
		/// </summary>
		public string TrainingAdmin1Id { get; set; }
		public string TrainingAdmin2Id { get; set; }
		public string TrainingAdmin3Id { get; set; }
		public string TrainingAdmin4Id { get; set; }
		public string TrainingAdmin5Id { get; set; }
	}
}
