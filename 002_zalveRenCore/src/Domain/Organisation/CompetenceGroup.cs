/*
 * Plain data record for a competence group: a string id, a code, a short name, a description,
 * notes, and string references to a training, a location and a responsible entry, with no
 * behaviour or validation of its own.
 */
using System;
using System.ComponentModel.DataAnnotations;
using zalveRen.Core.UDF.Attributes.FormFieldPriority;
using zalveRen.Core.Validation;
using zalveRen.Core.UDF.Attributes;
using zalveRen.Core.UDF.Enums;

namespace zalveRen.Core.Domain.Organisation
{
    public class CompetenceGroup
    {


        public string CompetenceGroupId { get; set; }
        public string CompetenceGroupCode { get; set; }
        public string CompetenceGroupShortName { get; set; }
        public string CompetenceGroupDescription { get; set; }
        public string CompetenceGroupNotes { get; set; }
        /// <summary>
        /// These value types are nullable, so an unset value stays null instead of becoming 0,
        /// false or DateTime.MinValue.
        /// </summary>
        public int? Validity { get; set; }
        public DateTime? CreationDate { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string TrainingId { get; set; }
        public bool? Inactive { get; set; }
        public string LocationId { get; set; }
        public bool? AutoAddLocation { get; set; }
        public bool? AutoDeleteLocation { get; set; }
        public string ResponsibleId { get; set; }
    }
}
