/*
 * Reads equipment models and model view rows, and keeps one training-document row per model. It
 * also manages each model's image as a document, stored through a procedure, plus a link row that
 * ties that document to the model. All image work filters on one fixed document type id, which
 * tells images apart from other documents linked to the same model. UpdateModelImage calls
 * RemoveModelImage first, so updates made through it leave at most one image of that type per
 * model. The link lookups show which models have images, and GetModelImage then fetches the
 * document itself by id.
 */
using zalveRen.Core.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using zalveRen.Core.Domain.Document;
using zalveRen.Core.Domain.Listings;
using zalveRen.Core.Domain.Models;
using zalveRen.Core.Domain.Site;
using zalveRen.Core.Domain.Training;
using zalveRen.Core.Domain.Users;
using zalveRen.Core.Domain.WorkOrders;
using zalveRen.Data;
using zalveRen.Core.Ixveren;

namespace zalveRen.Business.Service.Model
{
    public class ModelService
    {
        /// <summary>
        /// This type id tags model images when they are created, and it is the filter used by every
        /// image query in this class.
        /// </summary>
        private const string DocumentTypeId = "B62DCCC4-6410-462F-9E72-D951BD50FDF4";
        public static zalveRen.Core.Domain.Models.Model GetModelById(string Id)
        {
            // Returns null when no model has this id.
            return new EquipContext().Model.FirstOrDefault(m => m.ModelId == Id);
        }
        public static vbModel GetModelViewById(string Id)
        {
            return new EquipContext().vbModel.FirstOrDefault(m => m.ModelId == Id);
        }
        public static List<vbModel> GetAllModels()
        {
            // Inactive is nullable, and a null value counts as active. Only rows explicitly marked
            // true are left out.
            return new EquipContext().vbModel.Where(m => m.Inactive == false || m.Inactive == null).ToList();
        }
        public static List<zalveRen.Core.Training.BRINERIA_SimpleTrainingModelDocument> GetAllTrainingDocuments()
        {
            return new EquipContext().BRINERIA_SimpleTrainingModelDocument.ToList();
        }
        public static void UpdateTrainingDocuments(zalveRen.Core.Training.BRINERIA_SimpleTrainingModelDocument docs)
        {
            EquipContext db = new EquipContext();
            // The row is replaced rather than edited: the first row with the same ModelId is
            // removed, and the passed object is added. One SaveChanges commits both the removal
            // and the add.
            var itm = db.BRINERIA_SimpleTrainingModelDocument.FirstOrDefault(i => i.ModelId == docs.ModelId);
            if (itm != null)
            {
                db.BRINERIA_SimpleTrainingModelDocument.Remove(itm);
            }
            db.BRINERIA_SimpleTrainingModelDocument.Add(docs);
            db.SaveChanges();

        }
        public static void UpdateModelImage(string ModelId, string DocumentName, byte[] ImageData)
        {
            EquipContext db = new EquipContext();
            // Old images are deleted, and their deletions saved, before the new one is stored. If
            // a later step throws, the model is left with no image.
            RemoveModelImage(ModelId);
            // The procedure's arguments are bound by position, in the order they are named in this
            // text.
            string sql = "EXEC qCreateDocument @DocumentId, @DocumentTypeId, @DocumentShortName, @DocumentPath, @DocumentData";

            // One generated id is shared by the stored document and the link row that points to
            // it.
            string DocumentId = Guid.NewGuid().ToString();
            List<System.Data.SqlClient.SqlParameter> parms = new List<System.Data.SqlClient.SqlParameter>();
            parms.Add(new System.Data.SqlClient.SqlParameter("@DocumentId", DocumentId));
            parms.Add(new System.Data.SqlClient.SqlParameter("@DocumentTypeId", DocumentTypeId));
            parms.Add(new System.Data.SqlClient.SqlParameter("@DocumentShortName", DocumentName));
            // A fixed path is passed here; the image bytes themselves travel in @DocumentData.
            parms.Add(new System.Data.SqlClient.SqlParameter("@DocumentPath", "C\\dummy.jpeg"));
            parms.Add(new System.Data.SqlClient.SqlParameter("@DocumentData", ImageData));
            db.Database.ExecuteSqlCommand(sql, parms.ToArray());
            // The link pairs the document with the model through EntityId and the Model entity
            // type. It is committed by SaveChanges after the procedure has already run, so the two
            // writes are committed separately.
            db.ExplorerDocumentLink.Add(new ExplorerDocumentLink() { DocumentId = DocumentId, DocumentLinkId = Guid.NewGuid().ToString(), EntityId = ModelId, EntityTypeId = (int)IP2EntityType.Model });
            db.SaveChanges();
        }
        public static void RemoveModelImage(string ModelId)
        {
            EquipContext db = new EquipContext();
            // The join keeps only links to image-type documents for this model. Each link and its
            // document are kept as a pair so that both can be deleted.
            var qry = (from edl in db.ExplorerDocumentLink
                       join ed in db.ExplorerDocument
                       on edl.DocumentId equals ed.DocumentId
                       where ed.DocumentTypeId == DocumentTypeId &&
                               edl.EntityId == ModelId && edl.EntityTypeId == (int)IP2EntityType.Model
                       select new { edl, ed }).ToList();
            foreach (var itm in qry)
            {
                db.ExplorerDocumentLink.Remove(itm.edl);
            }
            // The link rows refer to the document ids, so the links are removed and saved first.
            // The documents are then removed in a second save.
            db.SaveChanges();
            foreach (var itm in qry)
            {
                db.ExplorerDocument.Remove(itm.ed);
            }
            db.SaveChanges();

        }
        public static ExplorerDocument GetModelImage(string documentId)
        {
            EquipContext db = new EquipContext();
            // Looks the document up by id alone, with no type filter, and returns null when it is
            // absent.
            return db.ExplorerDocument.FirstOrDefault(i => i.DocumentId == documentId);
        }
        public static List<ExplorerDocumentLink> GetModelImageLinks(string[] ModelIds)
        {
            using (EquipContext db = new EquipContext())
            {
                // Contains on the array becomes an SQL IN list, so an empty array returns no
                // links. ToList materialises the results before the using block disposes the
                // context.
                return (from ed in db.ExplorerDocument
                        join edl in db.ExplorerDocumentLink
                            on ed.DocumentId equals edl.DocumentId
                        where ed.DocumentTypeId == DocumentTypeId &&
                        edl.EntityTypeId == (int)IP2EntityType.Model && ModelIds.Contains(edl.EntityId)
                        select edl).ToList();
                    
            }

        }
        public static List<ExplorerDocumentLink> GetModelImageLinks()
        {
            using (EquipContext db = new EquipContext())
            {
                // This overload has no entity filter, so it returns every link to an image-type
                // document, whatever entity the link points at.
                return (from ed in db.ExplorerDocument
                        join edl in db.ExplorerDocumentLink
                            on ed.DocumentId equals edl.DocumentId
                        where ed.DocumentTypeId == DocumentTypeId
                        select edl).ToList();
            }
               
        }
    }
}
