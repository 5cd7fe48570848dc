/*
 * Row pairing a competence group with a personnel ID under its own ID, plus a nullable inactive
 * flag.
 */
namespace zalveRen.Core.Training
{
    public partial class BRINERIACompetenceGroupManagers
    {
        public string CompetenceGroupManagerId { get; set; }
        public string CompetenceGroupId { get; set; }
        public string PersonnelId { get; set; }
        public bool? Inactive { get; set; }
    }
}
