// Stand-in for Aspose.Cells (not to be had): a workbook on a ClosedXML workbook. .xlsx and its
// macro/template kinds are read and written by ClosedXML (.xls is written as the same package,
// which Excel and LibreOffice open by content), .pdf by PDFsharp; .ods, .csv and the rest are
// plain stand-ins (see Io/).
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Aspose.Cells.Properties;
using ClosedXML.Excel;

namespace Aspose.Cells
{
    public class Workbook
    {
        private static readonly Color[] DefaultPalette =
        {
            Color.FromArgb(0, 0, 0), Color.FromArgb(255, 255, 255), Color.FromArgb(255, 0, 0), Color.FromArgb(0, 255, 0),
            Color.FromArgb(0, 0, 255), Color.FromArgb(255, 255, 0), Color.FromArgb(255, 0, 255), Color.FromArgb(0, 255, 255),
            Color.FromArgb(128, 0, 0), Color.FromArgb(0, 128, 0), Color.FromArgb(0, 0, 128), Color.FromArgb(128, 128, 0),
            Color.FromArgb(128, 0, 128), Color.FromArgb(0, 128, 128), Color.FromArgb(192, 192, 192), Color.FromArgb(128, 128, 128),
            Color.FromArgb(153, 153, 255), Color.FromArgb(153, 51, 102), Color.FromArgb(255, 255, 204), Color.FromArgb(204, 255, 255),
            Color.FromArgb(102, 0, 102), Color.FromArgb(255, 128, 128), Color.FromArgb(0, 102, 204), Color.FromArgb(204, 204, 255),
            Color.FromArgb(0, 0, 128), Color.FromArgb(255, 0, 255), Color.FromArgb(255, 255, 0), Color.FromArgb(0, 255, 255),
            Color.FromArgb(128, 0, 128), Color.FromArgb(128, 0, 0), Color.FromArgb(0, 128, 128), Color.FromArgb(0, 0, 255),
            Color.FromArgb(0, 204, 255), Color.FromArgb(204, 255, 255), Color.FromArgb(204, 255, 204), Color.FromArgb(255, 255, 153),
            Color.FromArgb(153, 204, 255), Color.FromArgb(255, 153, 204), Color.FromArgb(204, 153, 255), Color.FromArgb(255, 204, 153),
            Color.FromArgb(51, 102, 255), Color.FromArgb(51, 204, 204), Color.FromArgb(153, 204, 0), Color.FromArgb(255, 204, 0),
            Color.FromArgb(255, 153, 0), Color.FromArgb(255, 102, 0), Color.FromArgb(102, 102, 153), Color.FromArgb(150, 150, 150),
            Color.FromArgb(0, 51, 102), Color.FromArgb(51, 153, 102), Color.FromArgb(0, 51, 0), Color.FromArgb(51, 51, 0),
            Color.FromArgb(153, 51, 0), Color.FromArgb(153, 51, 102), Color.FromArgb(51, 51, 153), Color.FromArgb(51, 51, 51)
        };

        internal readonly XLWorkbook Xl;

        /// <summary>A new workbook with one sheet "Sheet1".</summary>
        public Workbook() : this(new XLWorkbook())
        {
            Xl.AddWorksheet("Sheet1");
        }

        public Workbook(string fileName) : this(new XLWorkbook(fileName))
        {
        }

        private Workbook(XLWorkbook xl)
        {
            Xl = xl;
            Worksheets = new WorksheetCollection(this);
            Styles = new StyleCollection();
            Colors = (Color[])DefaultPalette.Clone();
            // CreatedTime starts at the current time even when a file is opened, while
            // Aspose.Cells reads it from the file. WorkbookWriter.Write then writes this value
            // into every saved workbook.
            BuiltInDocumentProperties = new BuiltInDocumentPropertyCollection { CreatedTime = DateTime.Now };
        }

        public WorksheetCollection Worksheets { get; private set; }
        public StyleCollection Styles { get; private set; }
        /// <summary>The 56 colors of the palette.</summary>
        public Color[] Colors { get; private set; }
        public BuiltInDocumentPropertyCollection BuiltInDocumentProperties { get; private set; }

        public bool IsColorInPalette(Color color)
        {
            return Colors.Any(c => c.ToArgb() == color.ToArgb());
        }

        public void ChangePalette(Color color, int index)
        {
            Colors[index] = color;
        }

        public void Save(string fileName)
        {
            Save(fileName, Io.WorkbookWriter.FormatFromExtension(Path.GetExtension(fileName)));
        }

        public void Save(string fileName, SaveFormat saveFormat)
        {
            using (var stream = File.Create(fileName))
                Save(stream, saveFormat);
        }

        public void Save(Stream stream, SaveFormat saveFormat)
        {
            Io.WorkbookWriter.Write(this, stream, saveFormat);
        }
    }
}
