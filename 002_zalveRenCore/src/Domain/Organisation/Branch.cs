/*
 * Holds one branch record as plain settable properties with no behaviour of its own: codes and
 * names, an owner and group id with three rights values, links to other records by string id, and
 * cost and budget references. Nullable value types let a field with no source value stay null
 * rather than read as false, zero or a default date.
 */
using System;

namespace zalveRen.Core.Domain.Organisation
{
    public class Branch
    {
        #region Properties

        public string BranchId { get; set; }

        public string BranchCode { get; set; }

        public string BranchShortName { get; set; }

        public string BranchLongName { get; set; }

        public string BranchDescription { get; set; }

        public string BranchNotes { get; set; }

        public DateTime? BranchIssueDate { get; set; }

        public string BranchVersion { get; set; }

        public string OwnerId { get; set; }

        public string GroupId { get; set; }

        /// <summary>
        /// The three rights values are nullable shorts kept as given; nothing here checks their
        /// range.
        /// </summary>
        public short? OwnerRights { get; set; }

        public short? GroupRights { get; set; }

        public short? WorldRights { get; set; }

        public string ParentId { get; set; }

        public string ManagerId { get; set; }

        public string DeputyId { get; set; }

        public string TeamId { get; set; }

        public string BranchTypeId { get; set; }

        public string OrganisationId { get; set; }

        public DateTime? CreationDate { get; set; }

        public DateTime? ModificationDate { get; set; }

        public bool? Inactive { get; set; }

        public string Path { get; set; }

        public string PathName { get; set; }

        public bool? AnnonymousLogin { get; set; }

        public string CostCentreId { get; set; }

        public string CostCode { get; set; }

        public string BudgetId { get; set; }

        /// <summary>
        /// Five fixed admin slots rather than a list; TNARecord carries five such ids per branch
        /// and five per location.
        /// </summary>
        public string TrainingAdmin1Id { get; set; }

        public string TrainingAdmin2Id { get; set; }

        public string TrainingAdmin3Id { get; set; }

        public string TrainingAdmin4Id { get; set; }

        public string TrainingAdmin5Id { get; set; }

        #endregion
    }
}
