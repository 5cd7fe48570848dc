/*
 * Associates a document with an entity through their string ids and carries its own ownership,
 * rights and timestamps. EntityTypeId is a nullable int, so a link can exist with no type set.
 */
using System;

namespace zalveRen.Core.Domain.Document
{
    public class ExplorerDocumentLink
    {
        public string DocumentLinkId { get; set; }

        public string DocumentId { get; set; }

        public string EntityId { get; set; }

        public string OwnerId { get; set; }

        public string GroupId { get; set; }

        public short? OwnerRights { get; set; }

        public short? GroupRights { get; set; }

        public short? WorldRights { get; set; }

        public DateTime? CreationDate { get; set; }

        public DateTime? ModificationDate { get; set; }

        public int? EntityTypeId { get; set; }
    }

}
