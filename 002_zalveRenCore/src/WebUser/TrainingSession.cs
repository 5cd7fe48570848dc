/*
 * Per-user state for training pages: login identity, personnel ID and location, and whether the
 * user is a manager.
 */
namespace zalveRen.Core.WebUser
{
    public class TrainingSession
    {
        public string UserId { get; set; }
        public string LoginName { get; set; }
        public string PersonnelShortName { get; set; }
        public string PersonnelId { get; set; }
        public bool IsManager { get; set; }
        public string LocationShortName { get; set; }
    }
}
