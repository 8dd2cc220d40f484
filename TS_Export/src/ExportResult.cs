/*
 * Holds the paths of files an export wrote, starting as an empty array.
 */
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Export
{
    public class ExportResult
    {
        public ExportResult()
        {
            ExportedFiles = new string[] {};
        }

        [NotNull]
        public string[] ExportedFiles { get; set;}
    }
}
