using System.Collections.Generic;
using System.IO;
using Jalbeno.AttachmentClient;
using Jalbeno.Framework;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>Keeps files (attachments) in the attachment service. Its members come with the parts that call them.</summary>
    public interface IAttachmentToolsService
    {
        bool IsAttachmentServiceAvailable();

        /// <summary>Stores the file of the category; the number it gets, -1 when the user cancelled.</summary>
        OperationResult AddAttachment(string category, Stream stream, string fileName, out int attachmentId);

        OperationResult<IEnumerable<AttachmentInfo>> GetAttachments(int[] attachmentIds);

        OperationResult<Stream> GetAttachmentStream(AttachmentInfo attachment);

        OperationResult UpdateAttachment(AttachmentInfo attachment);

        OperationResult DeleteAttachment(AttachmentInfo attachment);
    }
}
