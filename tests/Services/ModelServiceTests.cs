/*
 * Runs the static ModelService against the seeded database. It reads models and training links,
 * replaces a model's training links, and adds and removes a model image. An image is stored as a
 * document plus a link row to the model. The image tests therefore read the link first and use its
 * DocumentId to fetch the bytes.
 */
using System.Linq;
using Xunit;
using zalveRen.Business.Service.Model;
using zalveRen.Core.Training;

namespace zalveRen.Tests.Services
{
    [Collection("Database")]
    public class ModelServiceTests
    {
        [Fact]
        public void GetModelById_FindsModel()
        {
            Assert.Equal("Volumetric Pump", ModelService.GetModelById("SVCMOD000001").ModelShortName);
        }

        [Fact]
        public void GetAllModels_LeavesOutInactive()
        {
            var ids = ModelService.GetAllModels().Select(m => m.ModelId).ToList();
            Assert.Contains("SVCMOD000001", ids);
            // SVCMOD000002 is expected to be missing from the result.
            Assert.DoesNotContain("SVCMOD000002", ids);
        }

        [Fact]
        public void GetAllTrainingDocuments_ReadsLinks()
        {
            Assert.Contains(ModelService.GetAllTrainingDocuments(), d => d.ModelId == "SVCMOD000001" && d.TrainingDocumentLink == "http://docs.example.org/pump-training");
        }

        [Fact]
        public void UpdateTrainingDocuments_ReplacesTheModelsLinks()
        {
            ModelService.UpdateTrainingDocuments(new BRINERIA_SimpleTrainingModelDocument
            {
                ModelId = "SVCMOD000003",
                TrainingDocumentLink = "http://docs.example.org/monitor-training-v2",
                AssessmentDocumentLink = "http://docs.example.org/monitor-assessment-v2"
            });

            // After the update, exactly one training row remains for the model, and it holds the
            // new link.
            var docs = ModelService.GetAllTrainingDocuments().Where(d => d.ModelId == "SVCMOD000003").ToList();
            Assert.Single(docs);
            Assert.Equal("http://docs.example.org/monitor-training-v2", docs[0].TrainingDocumentLink);
        }

        [Fact]
        public void UpdateModelImage_AddsReadableLinkedImage()
        {
            ModelService.UpdateModelImage("SVCMOD000001", "pump.jpeg", new byte[] { 1, 2, 3 });

            // Given a list of model ids, the call returns only that model's link. The call without
            // ids must include that link too.
            var link = Assert.Single(ModelService.GetModelImageLinks(new[] { "SVCMOD000001" }));
            Assert.Contains(ModelService.GetModelImageLinks(), l => l.DocumentLinkId == link.DocumentLinkId);
            var image = ModelService.GetModelImage(link.DocumentId);
            Assert.Equal("pump.jpeg", image.DocumentShortName);
            // The stored bytes come back exactly as written.
            Assert.Equal(new byte[] { 1, 2, 3 }, image.DocumentData);
        }

        [Fact]
        public void RemoveModelImage_RemovesLinkAndDocument()
        {
            ModelService.UpdateModelImage("SVCMOD000002", "old.jpeg", new byte[] { 9 });
            string documentId = ModelService.GetModelImageLinks(new[] { "SVCMOD000002" }).Single().DocumentId;

            // Removing the image drops both rows. No link remains for the model, and no document
            // remains under the id read before removal.
            ModelService.RemoveModelImage("SVCMOD000002");

            Assert.Empty(ModelService.GetModelImageLinks(new[] { "SVCMOD000002" }));
            Assert.Null(ModelService.GetModelImage(documentId));
        }
    }
}
