/*
 * Reads and updates single TNA records through TrainingService. Each record is named by a
 * comma-separated key string. The update tests save through UpdateTNARecord and read the result
 * back: one edits an existing record in place, and the other passes "new" to add a record for a
 * person who had none.
 */
using System;
using System.Linq;
using Xunit;
using zalveRen.Business.Service.Training;
using zalveRen.Core.Domain.Training;

namespace zalveRen.Tests.Training
{
    [Collection("Database")]
    public class TnaRecordTests
    {
        /// <summary>
        /// The second and third parts of each key are the person and model ids, so TomPump and
        /// OlgaPump point at the infusion-pump items of TRNPER000002 and TRNPER000005.
        /// </summary>
        private const string TomPump = "6A1D3B52-0C4E-4F37-9B1A-2E5C7D9F0A11,TRNPER000002,TRNMOD000001";
        private const string OlgaPump = "6A1D3B52-0C4E-4F37-9B1A-2E5C7D9F0A13,TRNPER000005,TRNMOD000001";

        [Fact]
        public void GetTNARecord_ReadsItemWithNamesAndReview()
        {
            TNARecord record = TrainingService.GetTNARecord(TomPump);
            Assert.Equal("Tom Trainee", record.PersonnelShortName);
            Assert.Equal("Infusion Pump", record.ModelShortName);
            Assert.Equal("Super User", record.AttainedCompetenceType);
            Assert.Equal("Tess Trainer", record.Trainer);
            Assert.Equal(new DateTime(2026, 1, 20), record.DeclarationDate);
            Assert.Equal("APPROVED", record.PersonnelCompetenceStatusClassId);
            Assert.Equal(1, record.Green);
            // An unknown key makes GetTNARecord return null instead of throwing.
            Assert.Null(TrainingService.GetTNARecord("no such item"));
        }

        [Fact]
        public void UpdateTNARecord_SavesFieldsAndCompetence()
        {
            TNARecord record = TrainingService.GetTNARecord(OlgaPump);
            // Only ids are set here. The read-back then checks the names they resolve to:
            // TRNCTY000002 reads as Super User, TRNPER000003 as Tess Trainer, and TRNPCS000002 as
            // Rejected.
            record.AttainedCompetenceTypeId = "TRNCTY000002";
            record.AssessorId = "TRNPER000003";
            record.AssessmentDate = new DateTime(2026, 3, 2);
            record.VerificationDate = new DateTime(2026, 3, 3);
            record.PersonnelCompetenceStatusId = "TRNPCS000002";
            // The same key is passed as the second argument to choose which item is overwritten.
            TrainingService.UpdateTNARecord(record, OlgaPump);

            TNARecord saved = TrainingService.GetTNARecord(OlgaPump);
            Assert.Equal("Super User", saved.AttainedCompetenceType);
            Assert.Equal("Tess Trainer", saved.Assessor);
            Assert.Equal(new DateTime(2026, 3, 3), saved.VerificationDate);
            Assert.Equal("Rejected", saved.PersonnelCompetenceStatusShortName);
            Assert.Equal(1, saved.Green);
        }

        [Fact]
        public void UpdateTNARecord_AddsItemForNewPersonAndModel()
        {
            // With the key "new", the record's own PersonnelId and ModelId decide which item is
            // added. Reading it back through CompetenceGroupService shows that TRNCTY000001 reads
            // as User.
            TrainingService.UpdateTNARecord(new TNARecord { PersonnelId = "TRNPER000006", ModelId = "TRNMOD000002",
                RequiredCompetenceTypeId = "TRNCTY000001", Trained = true, TrainingDate = new DateTime(2026, 4, 1) }, "new");

            var item = new CompetenceGroupService().GetAllCompetenceGroupTNAById("TRNPER000006").Single();
            Assert.Equal("TRNMOD000002", item.ModelId);
            Assert.Equal("User", item.RequiredCompetenceType);
            Assert.True(item.Trained);
        }
    }
}
