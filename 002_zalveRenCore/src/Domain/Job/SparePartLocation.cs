/*
 * Stock record for a spare part at one location. It holds codes, a fixed key, part, location, team
 * and cost centre ids, stock levels, last-checked details, timestamps, expiry, a serial number and
 * effective prices.
 */
using System;

namespace zalveRen.Core.Domain.Job
{
    public class SparePartLocation
    {
        public string SparePartLocationId { get; set; }

        public string FixedKey { get; set; }

        public string SparePartLocationCode { get; set; }

        public string SparePartLocationShortName { get; set; }

        public string SparePartId { get; set; }

        public string LocationId { get; set; }

        /// <summary>
        /// Stock, MinStock and ReorderStockLevel are nullable ints with no ordering enforced
        /// between them.
        /// </summary>
        public int? Stock { get; set; }

        public int? MinStock { get; set; }

        public int? ReorderStockLevel { get; set; }

        public DateTime? LastChecked { get; set; }

        public string LastCheckedById { get; set; }

        public string TeamId { get; set; }

        public DateTime? CreationDate { get; set; }

        public DateTime? ModificationDate { get; set; }

        /// <summary>
        /// Nullable, so a missing expiry is null.
        /// </summary>
        public DateTime? ExpiryDate { get; set; }

        public bool? Inactive { get; set; }

        public string CostCentreId { get; set; }

        public string SerialNo { get; set; }

        /// <summary>
        /// The net price is a decimal and the VAT price is a double, so combining them needs a
        /// cast.
        /// </summary>
        public decimal? EffectivePrice { get; set; }

        public double? EffectivePriceVat { get; set; }
    }
}
