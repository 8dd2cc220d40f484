/*
 * Extracts each file entry of a zip archive into a target directory and creates subfolders as
 * needed. Directory entries are skipped, and so is any entry whose resolved path would land
 * outside the target. The archive is closed in finally, with IsStreamOwner set so that closing it
 * also closes the input file stream.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

namespace ClassLibrary.Classes {
    /// <summary>
    /// Entpackt ZIP-Dateien in einen angegebenen Ordner.
    /// </summary>
    public static class ExportViewerUnzip {
        public static void UnzipDataSourceToDirectory(string fullPathToZipFile, string pathToUnzipDir) {
            ZipFile zipFile = null;
            try {
                FileStream fileStreamIn = File.OpenRead(fullPathToZipFile);
                zipFile = new ZipFile(fileStreamIn);

                // A null or empty target means the current directory. The trailing separator makes
                // the prefix test exact, so base C:\Temp\X\ does not accept C:\Temp\X2\file.
                string baseDir = Path.GetFullPath(string.IsNullOrEmpty(pathToUnzipDir) ? "." : pathToUnzipDir);
                if(!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString())) {
                    baseDir += Path.DirectorySeparatorChar;
                }

                foreach(ZipEntry entry in zipFile) {
                    if(entry.IsFile) {
                        string currentFile = entry.Name;

                        string fullFilePath = Path.Combine(pathToUnzipDir, currentFile);
                        // An entry name such as "..\outside.txt" resolves outside baseDir and is
                        // skipped.
                        if(!Path.GetFullPath(fullFilePath).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase)) {
                            continue;
                        }

                        byte[] buffer = new byte[4096];
                        Stream zipStream = zipFile.GetInputStream(entry);

                        string directoryName = Path.GetDirectoryName(fullFilePath);
                        // A relative file path without a folder gives an empty directory name, so
                        // nothing is created for it.
                        if(directoryName.Length > 0) {
                            Directory.CreateDirectory(directoryName);
                        }

                        using(FileStream fileStreamOut = File.Create(fullFilePath)) {
                            StreamUtils.Copy(zipStream, fileStreamOut, buffer);
                        }
                    }
                }
            }
            finally {
                if(zipFile != null) {
                    zipFile.IsStreamOwner = true;
                    zipFile.Close();
                }
            }
        }
    }
}
