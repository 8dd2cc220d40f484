using System;
using System.IO;

namespace Jalbeno.Framework.Tools
{
    public static partial class ts_FileTools
    {
        /// <summary>The folder documents are saved in: the user's documents folder (or the sub folder of it), made when missing.</summary>
        public static string GetDocumentsStorage(string subFolder = null)
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            if (string.IsNullOrEmpty(folder))
                folder = Path.GetTempPath();
            if (!string.IsNullOrEmpty(subFolder))
                folder = Path.Combine(folder, subFolder);
            EnsureDirectoryExists(folder);
            return folder;
        }
    }
}
