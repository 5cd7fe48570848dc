/*
 * Describes a personnel competence status as a lookup record. It has the same set of fields as
 * CompetenceType under its own prefix: code, names, description, notes, issue date, version,
 * ownership and rights, a class id and an inactive flag. Like CompetenceType, it declares no key,
 * table or length attributes.
 */
using System;

namespace zalveRen.Core.Domain.Organisation
{
    public class PersonnelCompetenceStatus
    {
        public string PersonnelCompetenceStatusId { get; set; }
        public string PersonnelCompetenceStatusCode { get; set; }
        public string PersonnelCompetenceStatusShortName { get; set; }
        public string PersonnelCompetenceStatusLongName { get; set; }
        public string PersonnelCompetenceStatusDescription { get; set; }
        public string PersonnelCompetenceStatusNotes { get; set; }
        public DateTime? PersonnelCompetenceStatusIssueDate { get; set; }
        public string PersonnelCompetenceStatusVersion { get; set; }
        public string OwnerId { get; set; }
        public string GroupId { get; set; }
        /// <summary>
        /// Rights for owner, group and world are nullable shorts, so null means no value was
        /// stored.
        /// </summary>
        public short? OwnerRights { get; set; }
        public short? GroupRights { get; set; }
        public short? WorldRights { get; set; }
        public DateTime? CreationDate { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string PersonnelCompetenceStatusClassId { get; set; }
        public bool? Inactive { get; set; }
    }
}
