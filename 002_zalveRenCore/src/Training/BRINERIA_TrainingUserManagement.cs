/*
 * One row per person for user management: identifiers, location and e-mail, plus nullable account
 * status and manager flags, so an unknown value stays distinct from false.
 */
namespace zalveRen.Core.Training
{
    public partial class BRINERIA_TrainingUserManagement
    {
        public string PersonnelId { get; set; }
        public string PersonnelShortName { get; set; }
        public string ESRNumber { get; set; }
        public string LocationShortName { get; set; }
        public string EMail { get; set; }
        public bool? TrainingAccountStatus { get; set; }
        public bool? IsManager { get; set; }

    }

}
