// Stand-in for Aspose.Words and Aspose.Cells (not to be had; both projects build this file): gives
// PDFsharp the font files of the machine (DejaVu Sans or Liberation Sans on Linux, Arial on Windows).
using System;
using System.IO;
using System.Linq;
using PdfSharp.Fonts;

namespace Aspose.Words.Io
{
    internal class PdfFontResolver : IFontResolver
    {
        private static readonly string[][] Candidates =
        {
            new[] { "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", "/usr/share/fonts/truetype/dejavu/DejaVuSans-Bold.ttf", "/usr/share/fonts/truetype/dejavu/DejaVuSans-Oblique.ttf", "/usr/share/fonts/truetype/dejavu/DejaVuSans-BoldOblique.ttf" },
            new[] { "/usr/share/fonts/truetype/liberation/LiberationSans-Regular.ttf", "/usr/share/fonts/truetype/liberation/LiberationSans-Bold.ttf", "/usr/share/fonts/truetype/liberation/LiberationSans-Italic.ttf", "/usr/share/fonts/truetype/liberation/LiberationSans-BoldItalic.ttf" },
            new[] { @"C:\Windows\Fonts\arial.ttf", @"C:\Windows\Fonts\arialbd.ttf", @"C:\Windows\Fonts\ariali.ttf", @"C:\Windows\Fonts\arialbi.ttf" }
        };

        private static readonly object Lock = new object();
        private static string[] s_files;

        /// <summary>Sets the resolver once for the process (unless another one is set).</summary>
        public static void Install()
        {
            lock (Lock)
            {
                if (GlobalFontSettings.FontResolver != null)
                    return;
                try
                {
                    GlobalFontSettings.FontResolver = new PdfFontResolver();
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        private static string[] Files
        {
            get
            {
                if (s_files == null)
                {
                    s_files = Candidates.FirstOrDefault(c => File.Exists(c[0]));
                    if (s_files == null)
                    {
                        string any = new[] { "/usr/share/fonts", @"C:\Windows\Fonts" }.Where(Directory.Exists)
                            .SelectMany(d => Directory.GetFiles(d, "*.ttf", SearchOption.AllDirectories)).FirstOrDefault();
                        if (any == null)
                            throw new InvalidOperationException("No TrueType font found for PDF output.");
                        s_files = new[] { any, any, any, any };
                    }
                    s_files = s_files.Select((f, i) => File.Exists(f) ? f : s_files[0]).ToArray();
                }
                return s_files;
            }
        }

        /// <summary>
        /// The family name is ignored in this stub: every font resolves to a face of the one
        /// installed family that Files finds, unlike Aspose.Words, which uses the requested font
        /// when it is installed and substitutes only otherwise.
        /// </summary>
        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            int index = (bold ? 1 : 0) + (italic ? 2 : 0);
            return new FontResolverInfo("face" + index);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(Files[int.Parse(faceName.Substring(4))]);
        }
    }
}
