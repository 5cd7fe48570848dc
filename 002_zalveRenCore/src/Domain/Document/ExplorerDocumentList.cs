/*
 * Flattened row for listing documents. It repeats core document fields, adds display names for the
 * type and class and a link id, and leaves out the content bytes, ownership and rights.
 */
using System;

namespace zalveRen.Core.Domain.Document
{
    public class ExplorerDocumentList
    {
        public string DocumentId { get; set; }

        public string DocumentCode { get; set; }

        public string DocumentShortName { get; set; }

        public string DocumentTypeShortName { get; set; }

        public string DocumentFullName { get; set; }

        public string DocumentDescription { get; set; }

        public DateTime? DocumentIssueDate { get; set; }

        public string DocumentVersion { get; set; }

        public DateTime? CreationDate { get; set; }

        public DateTime? ModificationDate { get; set; }

        public string Author { get; set; }

        public string DocumentPath { get; set; }

        public string DocumentLocation { get; set; }

        public string DocumentClassShortName { get; set; }

        public string DocumentLinkId { get; set; }

        public bool? IsWebDocument { get; set; }

        /// <summary>
        /// A plain bool that reads false unless set, unlike IsWebDocument above, which can also be
        /// null.
        /// </summary>
        public bool EmbeddedDocument { get; set; }

    }
}
