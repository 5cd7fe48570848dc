/*
 * There is no None member, so an unset value is IndividualTrainingRequiredCompetency, the member
 * at 0.
 */
namespace zalveRen.Core.Domain.Graph_Presentation
{
    public enum GraphPresentedData
    {
        IndividualTrainingRequiredCompetency = 0,
        IndividualTrainingAttainedCompetency = 1,
        IndividualTrainingApproval = 2,
        IndividualTrainingTrafficLight = 3,
        OverallTNAValidationCompletion = 4


    }
}
