using System.IO;
using System.Net.Mail;
using System.Net.Mime;

namespace Jalbeno.Framework.Mail
{
    /// <summary>Makes attachments of mails.</summary>
    public static class AttachmentHelper
    {
        /// <summary>The file as an attachment under the name, in the transfer encoding.</summary>
        public static Attachment CreateAttachment(string fileName, string displayName, TransferEncoding transferEncoding)
        {
            var attachment = new Attachment(File.OpenRead(fileName), displayName);
            attachment.TransferEncoding = transferEncoding;
            attachment.ContentDisposition.FileName = displayName;
            return attachment;
        }
    }
}
