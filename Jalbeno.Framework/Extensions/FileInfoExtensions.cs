using System.IO;

namespace Jalbeno.Framework.Extensions
{
    /// <summary>Names of files.</summary>
    public static class FileInfoExtensions
    {
        /// <summary>The full path without the extension, e.g. "C:\a\plan" for "C:\a\plan.xlsx".</summary>
        public static string FullNameWithoutExtension(this FileInfo file)
        {
            return Path.Combine(file.DirectoryName ?? string.Empty, Path.GetFileNameWithoutExtension(file.Name));
        }
    }
}
