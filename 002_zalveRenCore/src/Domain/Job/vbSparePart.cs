/*
 * Flattened spare part row pairing ids with display names for brand, supplier, category, team and
 * site. It also carries ownership and rights, stock and order quantities, shelf life, pack size,
 * units, pricing, a job charge and yes-or-no flags, with every value optional.
 */
namespace zalveRen.Core.Domain.Job
{
    public class vbSparePart
    {
        public string SparePartId { get; set; }

        public string OwnerId { get; set; }

        public string GroupId { get; set; }

        public short? OwnerRights { get; set; }

        public short? GroupRights { get; set; }

        public short? WorldRights { get; set; }

        /// <summary>
        /// SparePartCode, PartNo and the short name are separate strings, and nothing here makes
        /// any of them unique.
        /// </summary>
        public string SparePartCode { get; set; }

        public string PartNo { get; set; }

        public string SparePartShortName { get; set; }

        public string SparePartDescription { get; set; }

        public string SparePartNotes { get; set; }

        public string BrandId { get; set; }

        public string BrandShortName { get; set; }

        public string DefaultSupplierId { get; set; }

        public string SupplierShortName { get; set; }

        /// <summary>
        /// All quantities are nullable ints, so null means not known rather than zero, and no order
        /// is enforced among min, max and reorder levels.
        /// </summary>
        public int? Stock { get; set; }

        public int? QtyOnOrder { get; set; }

        public int? MinStock { get; set; }

        public int? MaxStock { get; set; }

        public int? ReorderStockLevel { get; set; }

        public int? ShelfLife { get; set; }

        public int? PackSize { get; set; }

        public string Units { get; set; }

        /// <summary>
        /// EffectivePrice and DefaultJobCharge are decimals, while the VAT price and markup are
        /// doubles, so arithmetic across them needs explicit conversion.
        /// </summary>
        public decimal? EffectivePrice { get; set; }

        public double? EffectivePriceVAT { get; set; }

        public double? PriceMarkup { get; set; }

        public decimal? DefaultJobCharge { get; set; }

        public string SparePartCategoryId { get; set; }

        public string SparePartCategoryShortName { get; set; }

        public string TeamId { get; set; }

        public string TeamShortName { get; set; }

        /// <summary>
        /// These flags are nullable, so each one has three states.
        /// </summary>
        public bool? Consumable { get; set; }

        public bool? Chargeable { get; set; }

        public bool? Traceable { get; set; }

        public int? QuantityInUse { get; set; }

        public string SiteId { get; set; }

        public string SiteShortName { get; set; }

        public bool? Inactive { get; set; }
    }
}
