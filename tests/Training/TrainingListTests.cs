/*
 * Checks that the trainer list for model TRNMOD000001 includes a trainer and leaves out a trainee,
 * comparing the entries by display name.
 */
using System.Linq;
using Xunit;
using zalveRen.Business.Service.Training;

namespace zalveRen.Tests.Training
{
    [Collection("Database")]
    public class TrainingListTests
    {
        [Fact]
        public void GetTrainers_GivesCompetentTrainersOfTheModel()
        {
            var names = TrainingService.GetTrainers("TRNMOD000001").Select(d => d.DisplayName).ToList();
            Assert.Contains("Tess Trainer", names);
            Assert.DoesNotContain("Tom Trainee", names);
        }
    }
}
