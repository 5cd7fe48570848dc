/*
 * Maps the relation vsCompetenceGroupModel to rows that carry a competence group's code, name and
 * description together with brand, model, category and risk-level short names, keyed by Pk plus
 * two schedule keys.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.SqlTypes;

namespace zalveRen.Core.Domain.Models
{
    [Table("vsCompetenceGroupModel")]
    public class vsCompetenceGroupModel
    {
        [Key]
        [Column(Order = 0)]
        [StringLength(50)]
        public string Pk { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(50)]
        public string ScheduleParentKey { get; set; }

        [StringLength(50)]
        public string CompetenceGroupCode { get; set; }

        [StringLength(255)]
        public string CompetenceGroupShortName { get; set; }

        [Column(TypeName = "ntext")]
        public string CompetenceGroupDescription { get; set; }

        /// <summary>
        /// Column(Order), not declaration order, places ScheduleChildKey third in the key, after Pk
        /// and ScheduleParentKey.
        /// </summary>
        [Key]
        [Column(Order = 2)]
        [StringLength(50)]
        public string ScheduleChildKey { get; set; }

        [StringLength(255)]
        public string BrandShortName { get; set; }

        [StringLength(255)]
        public string ModelShortName { get; set; }

        [StringLength(255)]
        public string CategoryShortName { get; set; }

        [StringLength(255)]
        public string RiskLevelShortName { get; set; }

    }
}
