/*
 * Records a password reset request: its ID, the requesting personnel ID and an optional date.
 */
using System;

namespace zalveRen.Core.Training
{
    public partial class BRINERIA_TrainingPasswordResetRequest
    {
        public string RequestId { get; set; }
        public DateTime? RequestDate { get; set; }
        public string PersonnelId { get; set; }
    }
}
