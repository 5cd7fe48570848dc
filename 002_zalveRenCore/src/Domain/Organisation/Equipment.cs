/*
 * Minimal equipment record carrying only an identifier and a code.
 */
namespace zalveRen.Core.Domain.Organisation
{
    public class Equipment
    {
        public string EquipmentID { get; set; }
        public string EquipmentCode { get; set; }
    }
}
