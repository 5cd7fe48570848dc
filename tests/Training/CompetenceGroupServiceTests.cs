/*
 * Checks the competence group service against the shared database fixture data. One test finds the
 * single group a responsible person owns, and the other lists a person's training-needs items by
 * name and competence type.
 */
using System.Linq;
using Xunit;
using zalveRen.Business.Service.Training;

namespace zalveRen.Tests.Training
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, so classes that share the
    /// "Database" collection do not write to the same data at once.
    /// </summary>
    [Collection("Database")]
    public class CompetenceGroupServiceTests
    {
        [Fact]
        public void GetAllCompetenceGroupsByResponsible_GivesGroupsOfPerson()
        {
            var groups = new CompetenceGroupService().GetAllCompetenceGroupsByResponsible("TRNPER000001");
            Assert.Equal("Ward Devices", groups.Single().CompetenceGroupShortName);
        }

        [Fact]
        public void GetAllCompetenceGroupTNAById_GivesItemsOfPerson()
        {
            var items = new CompetenceGroupService().GetAllCompetenceGroupTNAById("TRNPER000002");
            // Sorting the model names first means the result passes whatever order the service
            // returns the items in.
            Assert.Equal(new[] { "Defibrillator", "Infusion Pump" }, items.Select(i => i.ModelShortName).OrderBy(m => m));
            Assert.Equal("Super User", items.Single(i => i.ModelId == "TRNMOD000001").AttainedCompetenceType);
        }
    }
}
