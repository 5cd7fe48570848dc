/*
 * Checks that the document service lists the one document linked to a seeded model record, with
 * its id and short name.
 */
using Xunit;
using zalveRen.Business.Service.Document;
using zalveRen.Core.Ixveren;

namespace zalveRen.Tests.Services
{
    [Collection("Database")]
    public class DocumentServiceTests
    {
        [Fact]
        public void GetMTSDocumentLinks_ListsDocumentsLinkedToTheRecord()
        {
            var docs = new DocumentService().GetMTSDocumentLinks(SQLView.Model, "SVCMOD000003", IP2EntityType.Model);
            var doc = Assert.Single(docs);
            Assert.Equal("SVCDOC000001", doc.DocumentId);
            Assert.Equal("Monitor manual", doc.DocumentShortName);
        }
    }
}
