/*
 * Marked Serializable; holds a training login tied to a personnel id, with stored password, salt,
 * a nullable expiry and an inactive flag.
 */
using System;

namespace zalveRen.Core.Domain.Training
{
    [Serializable()]
    public class TrainingUser
    {
        #region Properties

        public string TrainingUserId { get; set; }

        public string PersonnelId { get; set; }

        public string UserPassword { get; set; }

        public string PasswordSalt { get; set; }

        public DateTime? PasswordValidUntil { get; set; }

        public bool? InActive { get; set; }

        #endregion
    }
}
