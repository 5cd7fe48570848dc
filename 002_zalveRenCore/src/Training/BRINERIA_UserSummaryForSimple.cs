/*
 * Summarises one person's training within one competence group: a count of training items, then
 * declaration, verification and competence counts, each paired with a percentage. Every number is
 * nullable, so a missing figure reads as null rather than zero.
 */
namespace zalveRen.Core.Training
{
    public partial class BRINERIA_UserSummaryForSimple
    {

        public string PersonnelId { get; set; }
        public string CompetenceGroupId { get; set; }
        public string CompetenceGroupShortName { get; set; }
        public string Name { get; set; }
        public int? TrainingItems { get; set; } 
        public int? DeclarationComplete { get; set; } 
        public decimal? DeclarationPercent { get; set; }
        public int? VerificationComplete { get; set; } 
        public decimal? VerificationPercent { get; set; }
        public int? Competent { get; set; }
        public decimal? CompetentPercent { get; set; }
        

    }
}
