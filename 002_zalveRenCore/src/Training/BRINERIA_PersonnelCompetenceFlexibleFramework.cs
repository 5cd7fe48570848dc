/*
 * Ties a personnel ID and a model ID to four generic text values whose meaning this type does not
 * fix.
 */
namespace zalveRen.Core.Training
{
    public partial class BRINERIA_PersonnelCompetenceFlexibleFramework
    {
        public string PersonnelId { get; set; }
        public string ModelId { get; set; }
        public string GenericText1 { get; set; }
        public string GenericText2 { get; set; }
        public string GenericText3 { get; set; }
        public string GenericText4 { get; set; }
    }
}
