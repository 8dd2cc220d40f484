// Stand-in for the client of the attachment service (a server program that is not to be had): it
// reports the service as unavailable, and every call fails with that message, so the program runs
// without attachments.
using System.Collections.Generic;
using System.IO;
using Jalbeno.AttachmentClient;
using Jalbeno.Core.Interfaces;
using Jalbeno.Framework;

namespace Jalbeno.Core.Services
{
    public class AttachmentToolsService : IAttachmentToolsService
    {
        private const string NotAvailable = "The attachment service is not available.";

        public bool IsAttachmentServiceAvailable()
        {
            return false;
        }

        public OperationResult AddAttachment(string category, Stream stream, string fileName, out int attachmentId)
        {
            attachmentId = -1;
            return new OperationResult(false, NotAvailable);
        }

        public OperationResult<IEnumerable<AttachmentInfo>> GetAttachments(int[] attachmentIds)
        {
            return new OperationResult<IEnumerable<AttachmentInfo>>(false, NotAvailable);
        }

        public OperationResult<Stream> GetAttachmentStream(AttachmentInfo attachment)
        {
            return new OperationResult<Stream>(false, NotAvailable);
        }

        public OperationResult UpdateAttachment(AttachmentInfo attachment)
        {
            return new OperationResult(false, NotAvailable);
        }

        public OperationResult DeleteAttachment(AttachmentInfo attachment)
        {
            return new OperationResult(false, NotAvailable);
        }
    }
}
