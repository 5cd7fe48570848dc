/*
 * Carries one staff name and five report values, each held as a string rather than a number.
 */
namespace zalveRen.Core.Training
{
    public partial class BRINERIA_GetStaffTNAStats
    {
        public string StaffName { get; set; }
        public string Report1 { get; set; }
        public string Report2 { get; set; }
        public string Report3 { get; set; }
        public string Report4 { get; set; }
        public string Report5 { get; set; }
    }
}
