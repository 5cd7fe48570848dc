/*
 * Holds one group record: codes and names, an owner id with three rights values, a default spare
 * part location and a team id, and a set of BRINERIA flags and text fields. Each flag is a
 * nullable bool, so null stays distinct from false.
 */
using System;

namespace zalveRen.Core.Domain.User
{
    public class Group
    {
        #region Properties

        public string GroupId { get; set; }

        public string GroupCode { get; set; }

        public string GroupShortName { get; set; }

        public string GroupLongName { get; set; }

        public string GroupDescription { get; set; }

        public string GroupNotes { get; set; }

        public DateTime? GroupIssueDate { get; set; }

        public string GroupVersion { get; set; }

        public string OwnerId { get; set; }

        public short? OwnerRights { get; set; }

        public short? GroupRights { get; set; }

        public short? WorldRights { get; set; }

        public string DefaultSparePartLocationId { get; set; }

        public string TeamId { get; set; }

        public bool? BRINERIACanSeeJobs { get; set; }

        public bool? BRINERIACanSeeAssets { get; set; }

        public bool? BRINERIACanAddJob { get; set; }

        public bool? BRINERIACanAddAsset { get; set; }

        public bool? BRINERIACanEditJob { get; set; }

        public bool? BRINERIACanEditAsset { get; set; }

        /// <summary>
        /// These filter and column-list fields are free strings; this class neither parses nor
        /// checks them.
        /// </summary>
        public string BRINERIAJobFilter { get; set; }

        public string BRINERIAAssetFilter { get; set; }

        public string BRINERIAJobColumnList { get; set; }

        public string BRINERIAAssetColumnList { get; set; }

        #endregion
    }
}
