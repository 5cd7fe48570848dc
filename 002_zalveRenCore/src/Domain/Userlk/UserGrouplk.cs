/*
 * Maps the UserGrouplk table, whose composite key is UserId then GroupId in the order Column Order
 * sets, so each user-group pair forms one key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace zalveRen.Core.Domain.Userlk
{
    [Table("UserGrouplk")]
    public class UserGrouplk
    {
        #region Properties

        [Key]
        [Column(Order = 0)]
        [StringLength(50)]
        public string UserId { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(50)]
        public string GroupId { get; set; }

        #endregion
    }
}
