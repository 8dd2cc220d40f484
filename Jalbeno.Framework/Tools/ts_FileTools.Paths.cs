using System;
using System.IO;

namespace Jalbeno.Framework.Tools
{
    public static partial class ts_FileTools
    {
        /// <summary>The file formats documents are saved in.</summary>
        public enum FileFormat
        {
            None = 0,
            PDF = 1,
            Excel = 2,
            /// <summary>Word documents (.docx).</summary>
            Word = 3,
            WORD = Word,
            WordDocument = Word,
            FF_Word = Word,
            Docx = Word,
            Doc = Word,
            RTF = 4,
            ODT = 5,
            /// <summary>The print preview (C1 document).</summary>
            C1 = 6,
            /// <summary>No format chosen yet (the save dialog offers all).</summary>
            Undefined = 0,
            Pdf = PDF,
            MSWord = Word,
            DOC = Word
        }

        /// <summary>The path with its environment variables expanded, made absolute.</summary>
        public static string GetResolvedFilePath(string path)
        {
            return Path.GetFullPath(Environment.ExpandEnvironmentVariables(path.Trim()));
        }

        /// <summary>The path of a file: the path itself, or the file name in it when the path is a folder (existing, or ending in a separator).</summary>
        public static string EnsureIsFilePath(string path, string fileName)
        {
            bool isFolder = Directory.Exists(path) || path.EndsWith(Path.DirectorySeparatorChar.ToString()) || path.EndsWith(Path.AltDirectorySeparatorChar.ToString());
            return isFolder ? Path.Combine(path, fileName) : path;
        }
    }
}
