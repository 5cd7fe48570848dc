/*
 * Read-shaped row for a spare part used on a job. It joins part, job, location, budget and status
 * ids with display names, quantity, prices, order number, date used, notes and flags.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace zalveRen.Core.Domain.Job
{
    public class SparePartJobView
    {
        public string SparePartJobId { get; set; }

        public string SparePartId { get; set; }

        public string JobId { get; set; }

        public string SparePartCode { get; set; }

        public string PartNo { get; set; }

        public string SparePartShortName { get; set; }

        public int? Quantity { get; set; }

        public string SparePartLocationId { get; set; }

        public string Bin { get; set; }

        /// <summary>
        /// The attribute maps this decimal to a money column type when a data layer reads the
        /// annotations.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal? UnitPrice { get; set; }

        /// <summary>
        /// The VAT and gross figures are doubles while the net figures are decimals, so mixing them
        /// in arithmetic needs an explicit conversion.
        /// </summary>
        public double? UnitPriceVAT { get; set; }

        [Column(TypeName = "money")]
        public decimal? Total { get; set; }

        public double? TotalGross { get; set; }

        public string OrderNo { get; set; }

        public DateTime? DateUsed { get; set; }

        public string BudgetId { get; set; }

        public string BudgetShortName { get; set; }

        public string Notes { get; set; }

        public string SparePartJobStatusId { get; set; }

        public string SparePartJobStatusShortName { get; set; }

        public bool? RecommendStock { get; set; }

        public bool? Billable { get; set; }

        /// <summary>
        /// Excluded from database mapping, so it is filled only by code and never stored.
        /// </summary>
        [NotMapped]
        public string NonStockPart { get; set; }

    }
}
