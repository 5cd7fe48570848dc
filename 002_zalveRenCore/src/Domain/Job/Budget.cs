/*
 * Mutable record for one budget, holding its codes and names, descriptive text, ownership and
 * rights, team and holder ids, money amounts, a status id, invoice settings and timestamps. Every
 * member is an auto-property with no validation, so nulls and any numeric values pass through
 * unchanged.
 */
using System;

namespace zalveRen.Core.Domain.Job
{
    public class Budget
    {
        public string BudgetId { get; set; }

        public string BudgetCode { get; set; }

        public string BudgetShortName { get; set; }

        public string BudgetLongName { get; set; }

        public string BudgetDescription { get; set; }

        public string BudgetNotes { get; set; }

        public DateTime? BudgetIssueDate { get; set; }

        public string BudgetVersion { get; set; }

        public string OwnerId { get; set; }

        public string GroupId { get; set; }

        /// <summary>
        /// Nullable shorts, so an unset right is null rather than zero.
        /// </summary>
        public short? OwnerRights { get; set; }

        public short? GroupRights { get; set; }

        public short? WorldRights { get; set; }

        public string TeamId { get; set; }

        public string BudgetHolderId { get; set; }

        public string ParentId { get; set; }

        /// <summary>
        /// Amount and AmountSpent are nullable decimals, so null differs from 0m, and no relation
        /// between the two is kept here.
        /// </summary>
        public decimal? Amount { get; set; }

        public decimal? AmountSpent { get; set; }

        public string BudgetStatusId { get; set; }

        /// <summary>
        /// Each charge kind has its own line type id, and JobChargeInvoiceLineTypeId further down
        /// adds one more. All of them are independent nullable strings.
        /// </summary>
        public string BaseChargeInvoiceLineTypeId { get; set; }

        public string LabourChargeInvoiceLineTypeId { get; set; }

        public string PartsChargeInvoiceLineTypeId { get; set; }

        public string TravelChargeInvoiceLineTypeId { get; set; }

        public string MiscChargeInvoiceLineTypeId { get; set; }

        /// <summary>
        /// Two separate prefix strings with no format applied here.
        /// </summary>
        public string InvoicePrefix1 { get; set; }

        public string InvoicePrefix2 { get; set; }

        public string BudgetTypeId { get; set; }

        public DateTime? CreationDate { get; set; }

        public DateTime? ModificationDate { get; set; }

        public bool? Inactive { get; set; }

        public string Path { get; set; }

        public string PathName { get; set; }

        /// <summary>
        /// A nullable 64-bit value, null when never set.
        /// </summary>
        public long? LastCode { get; set; }

        public string CustomerId { get; set; }

        public string JobChargeInvoiceLineTypeId { get; set; }

        public string SiteId { get; set; }
    }
}
