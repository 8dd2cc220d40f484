using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalbeno.AttachmentClient;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.Framework;

namespace Jalbeno.Core.Services
{
    /// <summary>
    /// The IAttachmentToolsService registered by the program start, in place of the client of the
    /// attachment service (a server program that is not to be had): the attachments are the files of the
    /// folder set in the global setting Attachments/Folder, each named by its number. Without that
    /// setting, or when the folder is missing, the service is unavailable and every call fails with that
    /// message, so the program runs without attachments.
    /// </summary>
    public class AttachmentToolsService : IAttachmentToolsService
    {
        private const string NotAvailable = "The attachment service is not available.";

        public bool IsAttachmentServiceAvailable()
        {
            string folder = GetFolder();
            return !string.IsNullOrEmpty(folder) && Directory.Exists(folder);
        }

        /// <summary>Writes the stream into the folder under the next free number (the category is not kept).</summary>
        public OperationResult AddAttachment(string category, Stream stream, string fileName, out int attachmentId)
        {
            attachmentId = -1;
            if (!IsAttachmentServiceAvailable())
                return new OperationResult(false, NotAvailable);
            string folder = GetFolder();
            attachmentId = Directory.GetFiles(folder).Select(f => { int key; return int.TryParse(Path.GetFileNameWithoutExtension(f), out key) ? key : 0; }).DefaultIfEmpty(0).Max() + 1;
            using (FileStream file = File.Create(Path.Combine(folder, attachmentId + Path.GetExtension(fileName))))
            {
                stream.CopyTo(file);
            }
            return OperationResult.Succeeded();
        }

        /// <summary>The files of the numbers (numbers without a file are left out).</summary>
        public OperationResult<IEnumerable<AttachmentInfo>> GetAttachments(int[] attachmentIds)
        {
            if (!IsAttachmentServiceAvailable())
                return new OperationResult<IEnumerable<AttachmentInfo>>(false, NotAvailable);
            string folder = GetFolder();
            return new OperationResult<IEnumerable<AttachmentInfo>>(attachmentIds
                .Select(id => new { Id = id, File = Directory.GetFiles(folder, id + ".*").FirstOrDefault() })
                .Where(a => a.File != null)
                .Select(a => new AttachmentInfo { Id = a.Id, FileName = a.File })
                .ToList());
        }

        public OperationResult<Stream> GetAttachmentStream(AttachmentInfo attachment)
        {
            if (!IsAttachmentServiceAvailable())
                return new OperationResult<Stream>(false, NotAvailable);
            return new OperationResult<Stream>(File.OpenRead(attachment.FileName));
        }

        /// <summary>The folder keeps the file only, so there is nothing else of the attachment to store.</summary>
        public OperationResult UpdateAttachment(AttachmentInfo attachment)
        {
            return IsAttachmentServiceAvailable() ? OperationResult.Succeeded() : new OperationResult(false, NotAvailable);
        }

        public OperationResult DeleteAttachment(AttachmentInfo attachment)
        {
            if (!IsAttachmentServiceAvailable())
                return new OperationResult(false, NotAvailable);
            File.Delete(attachment.FileName);
            return OperationResult.Succeeded();
        }

        private static string GetFolder()
        {
            return ts_DataSetting_C.GetGlobalSetting<string>("Attachments", "Folder", null);
        }
    }
}
