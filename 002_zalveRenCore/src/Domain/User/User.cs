/*
 * Maps the User table through data annotation attributes: Table names the table, StringLength caps
 * string lengths and Column fixes SQL Server types such as ntext for the long text fields and
 * smalldatetime for the issue date. Beside the identity and rights fields it carries login
 * details, a set of nullable permission flags and a virtual Personnel navigation property.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using zalveRen.Core.Domain.Organisation;

namespace zalveRen.Core.Domain.User
{
    #region Objects (1)

    [Table("User")]
    public class User
    {
        #region Properties

        /// <summary>
        /// There is no Key attribute; Entity Framework Code First takes a property named Id or the
        /// class name plus Id, here UserId, as the key by convention.
        /// </summary>
        [StringLength(50)]
        public string UserId { get; set; }


        [StringLength(50)]
        public string UserCode { get; set; }


        [StringLength(255)]
        public string UserShortName { get; set; }


        [Column(TypeName = "ntext")]
        public string UserLongName { get; set; }


        [Column(TypeName = "ntext")]
        public string UserDescription { get; set; }


        [Column(TypeName = "ntext")]
        public string UserNotes { get; set; }


        [Column(TypeName = "smalldatetime")]
        public DateTime? UserIssueDate { get; set; }


        [StringLength(50)]
        public string UserVersion { get; set; }

        [StringLength(50)]
        public string OwnerId { get; set; }

        public string GroupId { get; set; }

        public short? OwnerRights { get; set; }

        public short? GroupRights { get; set; }

        public short? WorldRights { get; set; }


        /// <summary>
        /// StringLength(15) limits this and the Password field to 15 characters when validation
        /// runs.
        /// </summary>
        [StringLength(15)]
        public string LoginName { get; set; }


        [StringLength(15)]
        public string Password { get; set; }

        public string UserGroupId { get; set; }

        public bool? IsUserAdmin { get; set; }


        [StringLength(50)]
        public string PersonnelId { get; set; }

        public bool? Inactive { get; set; }


        [Column(TypeName = "ntext")]
        public string QATKeys { get; set; }

        public bool? CanCheckIn { get; set; }

        public bool? CanCheckOut { get; set; }

        public bool? IsRoleManager { get; set; }

        public bool? IsAuditViewer { get; set; }

        public bool? CanReOpenJobs { get; set; }

        public bool? CanDecommission { get; set; }

        public bool? IsEmailEditor { get; set; }

        public bool? IsChecklistManager { get; set; }

        #endregion

        #region Navigation Properties (1)

        /// <summary>
        /// Virtual, so Entity Framework can lazy-load it through a proxy when lazy loading is on.
        /// </summary>
        public virtual Personnel Personnel { get; set; }

        #endregion
    }
    #endregion
}
