/*
 * Checks the count arrays behind the pie graphs that PresentationGraphService builds from training
 * data. Each test compares the whole Data array, so both the number of segments and their order
 * are fixed. The Data helper always asks for a pie graph titled "Graph" for the given person.
 */
using Xunit;
using zalveRen.Business.Service.Presentation_Graph;
using zalveRen.Core.Domain.Graph_Presentation;

namespace zalveRen.Tests.Training
{
    [Collection("Database")]
    public class PresentationGraphTests
    {
        private static int[] Data(GraphPresentedData data, string personnelId)
        {
            return PresentationGraphService.GeneratePresentationGraph(GraphType.Pie, data, "Graph", personnelId).Data;
        }

        [Fact]
        public void RequiredCompetency_CountsRequiredLevels()
        {
            Assert.Equal(new[] { 0, 0, 2 }, Data(GraphPresentedData.IndividualTrainingRequiredCompetency, "TRNPER000002"));
            // If no personnel id is given, the required-competency graph comes back as null
            // instead of an empty graph.
            Assert.Null(PresentationGraphService.GeneratePresentationGraph(GraphType.Pie, GraphPresentedData.IndividualTrainingRequiredCompetency));
        }

        [Fact]
        public void AttainedCompetency_CountsAttainedLevels()
        {
            Assert.Equal(new[] { 0, 1, 1 }, Data(GraphPresentedData.IndividualTrainingAttainedCompetency, "TRNPER000002"));
        }

        [Fact]
        public void TrafficLight_CountsAboveAndBelowRequired()
        {
            // The traffic-light graph has four counts, while the two competency graphs have three.
            Assert.Equal(new[] { 0, 1, 1, 0 }, Data(GraphPresentedData.IndividualTrainingTrafficLight, "TRNPER000002"));
        }

        [Fact]
        public void TNAValidationCompletion_CountsReviewStatusesOfManagedAccounts()
        {
            // Unlike the other tests, this graph is built for TRNPER000001, the person whom the
            // user tests show as a training manager.
            Assert.Equal(new[] { 0, 1, 1, 0 }, Data(GraphPresentedData.OverallTNAValidationCompletion, "TRNPER000001"));
        }
    }
}
