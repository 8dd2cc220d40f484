using System;
using System.IO;
using System.Linq;

namespace Jalbeno.Framework.Tools
{
    /// <summary>File helpers.</summary>
    public static partial class ts_FileTools
    {
        /// <summary>The file name has a Word extension (.doc, .docx, .docm, .dot, .dotx, .dotm, .rtf, .odt).</summary>
        public static bool IsFileWordDocument(string fileName)
        {
            return HasExtension(fileName, ".doc", ".docx", ".docm", ".dot", ".dotx", ".dotm", ".rtf", ".odt");
        }

        /// <summary>The file name has an Excel extension (.xls, .xlsx, .xlsm, .xlt, .xltx, .xltm, .ods).</summary>
        public static bool IsFileExcelDocument(string fileName)
        {
            return HasExtension(fileName, ".xls", ".xlsx", ".xlsm", ".xlt", ".xltx", ".xltm", ".ods");
        }

        /// <summary>True when a file can be created in the folder (tried with a temporary file).</summary>
        public static bool WriteAccessGranted(DirectoryInfo directory)
        {
            string probe = Path.Combine(directory.FullName, Guid.NewGuid().ToString("N") + ".tmp");
            try
            {
                using (File.Create(probe, 1, FileOptions.DeleteOnClose))
                {
                }
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }

        private static bool HasExtension(string fileName, params string[] extensions)
        {
            if (string.IsNullOrEmpty(fileName))
                return false;
            string extension = Path.GetExtension(fileName);
            return extensions.Any(e => string.Equals(e, extension, StringComparison.OrdinalIgnoreCase));
        }
    }
}
