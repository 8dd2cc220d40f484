using System;
using System.IO;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Framework.Tools
{
    public static partial class ts_FileTools
    {
        /// <summary>The format of files with the extension (".docx"); None for others.</summary>
        public static FileFormat GetFileFormat(string extension)
        {
            switch ((extension ?? string.Empty).TrimStart('.').ToLowerInvariant())
            {
                case "doc":
                case "docx":
                case "dot":
                case "dotx":
                    return FileFormat.Word;
                case "pdf":
                    return FileFormat.PDF;
                default:
                    return FileFormat.None;
            }
        }

        /// <summary>The folder documents of the program are kept in (in the user's documents, else the temporary folder), or its sub folder; made when missing.</summary>
        public static string GetDocumentsStorage(string subFolder = null)
        {
            string documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            string folder = Path.Combine(string.IsNullOrEmpty(documents) ? Path.GetTempPath() : documents, "Jalbeno");
            if (!string.IsNullOrEmpty(subFolder))
                folder = Path.Combine(folder, subFolder.GetSafeFileName());
            EnsureDirectoryExists(folder);
            return folder;
        }

        /// <summary>A file name the text may stand in (characters a file name may not hold replaced by '_').</summary>
        public static string GetSafeFileName(string text)
        {
            return text.GetSafeFileName();
        }

        /// <summary>A path for a new file of the extension named by the caption in the sub folder of the documents storage; a number is added when the name is taken.</summary>
        public static string GetFileName(string extension, string subFolder, string caption)
        {
            string folder = GetDocumentsStorage(subFolder);
            string name = GetSafeFileName(string.IsNullOrEmpty(caption) ? "Document" : caption);
            string suffix = string.IsNullOrEmpty(extension) ? string.Empty : "." + extension.TrimStart('.');
            string path = Path.Combine(folder, name + suffix);
            for (int i = 2; File.Exists(path); i++)
                path = Path.Combine(folder, name + " (" + i + ")" + suffix);
            return path;
        }
    }
}
