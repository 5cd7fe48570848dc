/*
 * Describes a competence type: code, names, description, notes, issue date, version, ownership
 * fields, a class id and an inactive flag. Unlike the annotated entities, it declares no key,
 * table or length attributes.
 */
using System;

namespace zalveRen.Core.Domain.Organisation
{
    public class CompetenceType
    {
        public string CompetenceTypeId { get; set; }
        public string CompetenceTypeCode { get; set; }
        public string CompetenceTypeShortName { get; set; }
        public string CompetenceTypeLongName { get; set; }
        public string CompetenceTypeDescription { get; set; }
        public string CompetenceTypeNotes { get; set; }
        public DateTime? CompetenceTypeIssueDate { get; set; }
        public string CompetenceTypeVersion { get; set; }
        public string OwnerId { get; set; }
        public string GroupId { get; set; }
        /// <summary>
        /// One nullable short rights value each for owner, group and world, kept next to OwnerId
        /// and GroupId.
        /// </summary>
        public short? OwnerRights { get; set; }
        public short? GroupRights { get; set; }
        public short? WorldRights { get; set; }
        public DateTime? CreationDate { get; set; }
        public DateTime? ModificationDate { get; set; }
        public bool? Inactive { get; set; }
        public string CompetenceTypeClassId { get; set; }
    }
}
