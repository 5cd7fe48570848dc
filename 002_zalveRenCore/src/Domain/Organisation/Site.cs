/*
 * Minimal site record: identifier, code, short name and a nullable inactive flag.
 */
namespace zalveRen.Core.Domain.Organisation
{
    public class Site
    {
        public string SiteID { get; set; }
        public string SiteCode { get; set; }
        public string SiteShortName { get; set; }
        public bool? Inactive { get; set; }
    }
}
