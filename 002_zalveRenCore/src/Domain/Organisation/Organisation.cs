/*
 * Minimal organisation record: identifier, code, short name and a nullable inactive flag, with no
 * mapping attributes.
 */
namespace zalveRen.Core.Domain.Organisation
{
    public class Organisation
    {
        public string OrganisationID { get; set; }
        public string OrganisationCode { get; set; }
        public string OrganisationShortName { get; set; }
        public bool? Inactive { get; set; }
    }
}
