/*
 * Fetches the documents linked to an entity by running one of two stored procedures as raw SQL on
 * the inherited db context, or fetches a single ExplorerDocument by id. The two link methods build
 * the same text of a procedure name followed by three named parameters. They differ in the
 * procedure they call and in whether the enum arguments are cast to int before being wrapped.
 */
using System.Collections.Generic;
using zalveRen.Core.Data;
using zalveRen.Core.Domain.Document;
using zalveRen.Core.Ixveren;
using System.Data.Entity;
using System.Linq;

namespace zalveRen.Business.Service.Document
{
    public class DocumentService : EquipService
    {
        /// <summary>
        /// Runs BRINERIA_qGetLinkedDocuments with the arguments in the order SqlViewId, Pk,
        /// EntityTypeId; the order of the text must match the parameters passed.
        /// </summary>
        public List<ExplorerDocumentList> GetDocumentLinks(zalveRen.Core.Ixveren.SQLView sqlView, string entityId, IP2EntityType entityType)
        {
            #region SQL Commands
            // A batch that begins with a procedure name runs that procedure without EXEC, and the
            // same holds for the qGetLinkedDocuments call below.
            string SQL = "dbo.BRINERIA_qGetLinkedDocuments ";

            // Table id
            var SqlViewId = new System.Data.SqlClient.SqlParameter("@SqlViewId", sqlView);
            SQL += "@SqlViewId, ";
            var EntityId = new System.Data.SqlClient.SqlParameter("@Pk ", entityId);
            SQL += "@Pk, ";
            var EntityTypeId = new System.Data.SqlClient.SqlParameter("@EntityTypeId", entityType);
            SQL += "@EntityTypeId ";
            #endregion

            // ToList runs the query at once, and result columns are mapped onto
            // ExplorerDocumentList properties by name.
            return db.Database.SqlQuery<ExplorerDocumentList>(SQL, SqlViewId, EntityId, EntityTypeId).ToList();
        }

        public List<ExplorerDocumentList> GetMTSDocumentLinks(zalveRen.Core.Ixveren.SQLView sqlView, string entityId, IP2EntityType entityType)
        {
            #region SQL Commands
            // Same call shape as GetDocumentLinks, but the SQLView and entity type are cast to int
            // before being placed in their parameters.
            string SQL = "dbo.qGetLinkedDocuments ";

            // Table id
            var SqlViewId = new System.Data.SqlClient.SqlParameter("@SqlViewId", (int)sqlView);
            SQL += "@SqlViewId, ";
            var EntityId = new System.Data.SqlClient.SqlParameter("@Pk ", entityId);
            SQL += "@Pk, ";
            var EntityTypeId = new System.Data.SqlClient.SqlParameter("@EntityTypeId", (int)entityType);
            SQL += "@EntityTypeId ";
            #endregion

            return db.Database.SqlQuery<ExplorerDocumentList>(SQL, SqlViewId, EntityId, EntityTypeId).ToList();
        }

        public ExplorerDocument GetExplorerDocument(string id)
        {
            // Returns null when no document has this id.
            return db.ExplorerDocument.Where(d => d.DocumentId == id).FirstOrDefault();
        }
    }
}
