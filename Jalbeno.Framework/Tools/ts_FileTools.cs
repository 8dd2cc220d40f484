using System;
using System.IO;

namespace Jalbeno.Framework.Tools
{
    /// <summary>File and folder helpers.</summary>
    public static partial class ts_FileTools
    {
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
    }
}
