using Jalbeno.AttachmentClient;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>The access to the attachment store.</summary>
    public interface IAttachmentToolsService
    {
        /// <summary>Whether an attachment store is set up and can be reached.</summary>
        bool IsAttachmentServiceAvailable();

        /// <summary>The file of the attachment store with the key; null when there is none.</summary>
        AttachmentInfo GetAttachmentInfo(int attachmentId);

        /// <summary>Puts a copy of the file into the store under a new key; null when there is no store.</summary>
        AttachmentInfo AddAttachment(string fileName);
    }
}
