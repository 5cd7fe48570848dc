/*
 * Lightweight personnel record with names, login, contact and placement ids, plus a computed
 * display name.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace zalveRen.Core.Domain.Organisation
{
    public class Personnel
    {
        public string PersonnelId { get; set; }
        public string PersonnelCode { get; set; }
        public string PersonnelShortName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }

        [NotMapped]
        public String PersonnelName
        {
            // Prefers a non-empty short name. Otherwise it joins first and last name with a space,
            // and a null part counts as empty: FirstName "Ann" with LastName null gives "Ann ",
            // and both null give "". [NotMapped] keeps this out of the store.
            get { return !String.IsNullOrEmpty(this.PersonnelShortName) ? this.PersonnelShortName : (this.FirstName == null && this.LastName == null ? "" : this.FirstName + " " + this.LastName); }
        }

        public string DomainLogin { get; set; }
        public string TrainingManagerId { get; set; }
        public bool? Inactive { get; set; }
        public string EMail { get; set; }
        public string SiteId { get; set; }
        public string LocationId { get; set; }
        public string Payroll { get; set; }
    }
}
