/*
 * Plain data record that pairs a competence group id with a personnel id by string; Inactive is
 * nullable, so null stays distinct from false.
 */
using System.ComponentModel.DataAnnotations;
using zalveRen.Core.UDF.Attributes.FormFieldPriority;
using zalveRen.Core.UDF.Attributes;
using zalveRen.Core.UDF.Enums;
using zalveRen.Core.Validation;
using zalveRen.Core.UDF.Models.Forms;
namespace zalveRen.Core.Domain.Organisation
{
    public class CompetenceGroupPersonnel
    {
        public string CompetenceGroupPersonnelId { get; set; }
        public string CompetenceGroupId { get; set; }
        public string PersonnelId { get; set; }
        public bool? Inactive { get; set; }
    }
}
