/*
 * Adapts a ts_DataOrderAttachment record to the IDataClassAttachment shape, reading and writing
 * the note and sort order straight through to that record.
 */
using System;
using Jalbeno.AttachmentClient;
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Order
{
    public class OrderAttachment : IDataClassAttachment
    {
        /// <summary>
        /// The setter casts with as, so assigning any other data class leaves DataOrderAttachment
        /// null, and Note and Sort then fail with a NullReferenceException on access.
        /// </summary>
        public IDataClass ConnectedData { get { return DataOrderAttachment; } set { DataOrderAttachment = value as ts_DataOrderAttachment; } }

        public AttachmentInfo Attachment { get; set; }

        public String Note { get { return DataOrderAttachment.Note; } set { DataOrderAttachment.Note = value; } }

        public AttachmentCategory? Category { get { return null; } set { } }

        public int Sort { get { return DataOrderAttachment.Sort; } set { DataOrderAttachment.Sort = value; } }

        public PublicPermission PublicPermission { get { return default(PublicPermission); } set { } }

        public ts_DataGroup Owner { get { return null; } set { } }

        public int OwnerId { get; set; }

        public ts_DataOrderAttachment DataOrderAttachment { get; set; }
    }
}
