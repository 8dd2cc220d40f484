using System.IO;
using System.Linq;
using Jalbeno.AttachmentClient;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Core.Services
{
    /// <summary>
    /// The IAttachmentToolsService registered by the program start: the attachment store is the folder
    /// set in the global setting Attachments/Folder (its files named by their key); without that
    /// setting, or when the folder is missing, no store is available.
    /// </summary>
    public class AttachmentToolsService : IAttachmentToolsService
    {
        public bool IsAttachmentServiceAvailable()
        {
            string folder = GetFolder();
            return !string.IsNullOrEmpty(folder) && Directory.Exists(folder);
        }

        public AttachmentInfo GetAttachmentInfo(int attachmentId)
        {
            string folder = GetFolder();
            string file = string.IsNullOrEmpty(folder) || !Directory.Exists(folder) ? null : Directory.GetFiles(folder, attachmentId + ".*").FirstOrDefault();
            return file == null ? null : new AttachmentInfo { Id = attachmentId, FileName = file };
        }

        public AttachmentInfo AddAttachment(string fileName)
        {
            if (!IsAttachmentServiceAvailable())
            {
                return null;
            }
            string folder = GetFolder();
            int id = Directory.GetFiles(folder).Select(f => { int key; return int.TryParse(Path.GetFileNameWithoutExtension(f), out key) ? key : 0; }).DefaultIfEmpty(0).Max() + 1;
            string target = Path.Combine(folder, id + Path.GetExtension(fileName));
            File.Copy(fileName, target);
            return new AttachmentInfo { Id = id, FileName = target };
        }

        private static string GetFolder()
        {
            return ts_DataSetting_C.GetGlobalSetting<string>("Attachments", "Folder", null);
        }
    }
}
