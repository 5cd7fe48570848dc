/*
 * Minimal risk level class record holding an identifier, a code and a short name.
 */
namespace zalveRen.Core.Domain.Organisation
{
    public class RiskLevelClass
    {
        public string RiskLevelClassId { get; set; }
        public string RiskLevelClassCode { get; set; }
        public string RiskLevelClassShortName { get; set; }
    }
}
