/*
 * Mutable record for one document, holding its codes and names, descriptive text, ownership and
 * rights, timestamps, type, class and location ids, and the file's raw bytes with their extension.
 * Every member is an auto-property with no validation, so any value is accepted as set.
 */
using System;

namespace zalveRen.Core.Domain.Document
{
    public class ExplorerDocument
    {
        public string DocumentId { get; set; }

        public string DocumentCode { get; set; }

        public string DocumentShortName { get; set; }

        public string DocumentLongName { get; set; }

        public string DocumentDescription { get; set; }

        public string DocumentNotes { get; set; }

        public DateTime? DocumentIssueDate { get; set; }

        public string DocumentVersion { get; set; }

        public string OwnerId { get; set; }

        public string GroupId { get; set; }

        /// <summary>
        /// The three rights values are nullable shorts, so null stays distinct from zero and
        /// readers must handle the unset case.
        /// </summary>
        public short? OwnerRights { get; set; }

        public short? GroupRights { get; set; }

        public short? WorldRights { get; set; }

        public DateTime? CreationDate { get; set; }

        public DateTime? ModificationDate { get; set; }

        public string Author { get; set; }

        public string DocumentPath { get; set; }

        public string DocumentTypeId { get; set; }

        public string DocumentClassId { get; set; }

        public string DocumentLocation { get; set; }

        /// <summary>
        /// This is a plain bool, so it reads false when never assigned, while the other flags here
        /// can also be null.
        /// </summary>
        public bool ControlledDocument { get; set; }

        public bool? IsWebDocument { get; set; }

        public string LocationId { get; set; }

        public bool? Inactive { get; set; }

        public bool? IsWebSite { get; set; }

        /// <summary>
        /// The whole content is held in memory as one array, and it may be null when no content was
        /// loaded.
        /// </summary>
        public byte[] DocumentData { get; set; }

        public string DocumentFileExtension { get; set; }
    }
}
