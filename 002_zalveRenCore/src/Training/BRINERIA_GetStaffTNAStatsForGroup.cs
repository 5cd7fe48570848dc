namespace zalveRen.Core.Training
{
    public partial class BRINERIA_GetStaffTNAStatsForGroup
    {
        /// <summary>
        /// Same shape as BRINERIA_GetStaffTNAStats, with the competence group name added.
        /// </summary>
        public string StaffName { get; set; }
        public string CompetenceGroupShortName { get; set; }
        public string Report1 { get; set; }
        public string Report2 { get; set; }
        public string Report3 { get; set; }
        public string Report4 { get; set; }
        public string Report5 { get; set; }
    }
}
