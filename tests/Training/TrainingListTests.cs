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

        [Fact]
        public void GetAssesors_GivesCompetentTrainersOfTheModel()
        {
            var names = TrainingService.GetAssesors("TRNMOD000001").Select(d => d.DisplayName).ToList();
            Assert.Contains("Tess Trainer", names);
            Assert.DoesNotContain("Mary Manager", names);
        }

        [Fact]
        public void GetCompetenceTypes_GivesActiveTypes()
        {
            var types = TrainingService.GetCompetenceTypes();
            Assert.Contains(types, d => d.Id == "TRNCTY000002" && d.DisplayName == "Super User");
            Assert.DoesNotContain(types, d => d.Id == "TRNCTY000009");
        }

        [Fact]
        public void GetPersonnelCompetenceStatus_GivesStatuses()
        {
            var statuses = TrainingService.GetPersonnelCompetenceStatus();
            Assert.Contains(statuses, d => d.Id == "TRNPCS000001" && d.DisplayName == "Approved");
        }
    }
}
