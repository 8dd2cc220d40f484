/*
 * Builds an RTF report from a DataSet. For each table it adds a caption and a grid whose first row
 * holds the column names, sizes each column from its longest line of text, and then fills in the
 * data cells. All tables go into one Reportelement, and its page text is written to the export
 * path only after every table is laid out. ProzessBarValue is raised by one for each caption and
 * for each cell in both passes, and is set back to zero when writing fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Jalbeno.Export.Properties;
using Jalbeno.Writer;

namespace Jalbeno.Export.FlexExport
{
    /// <summary>
    /// Writes every table of the data set as a caption plus a grid into one RTF document.
    /// </summary>
    public class DataClassRTFExport : DataClassBaseExport
    {
        private readonly ProgressBar pb;

        public DataClassRTFExport()
        {
            // The extension is given without a leading dot.
            FileExtentions = "rtf";
            DialogFilter = Resources.DataClassRTFExport_FileFilter;
        }

        /// <summary>
        /// Returns a one-element list with the path on success, or null if deleting or writing the
        /// file throws.
        /// </summary>
        public override List<string> WriteExportFile(DataSet ds, string exportpath)
        {
            var rep = new Reportelement(OutputType.RTF, PaperSize.A3);
            var idStyle = new TextStyleElement { FONTSIZE = 12, BOLD = true, UNDERLINE = true };

            foreach (DataTable table in ds.Tables)
            {
                int anzRows = table.Rows.Count;
                int anzColumns = table.Columns.Count;

                // Each table adds rows*columns*2+1 steps: caption, measuring pass and fill pass.
                if (pb != null)
                    pb.Maximum += anzRows * anzColumns * 2 + 1;

                rep.Add(new Textelement(OutputType.RTF, table.TableName, idStyle, string.Empty, 1));
                // One extra grid row holds the header, so 3 data rows give a 4-row grid, and an
                // empty table gives a grid with only the header row.
                var aTable = new Tableelement(OutputType.RTF, anzColumns, anzRows + 1);
                aTable.Rowline = 2;
                aTable.Columnline = 2;
                aTable.MinRowHighAll = 0.4;
                ProzessBarValue += 1;
                for (int i = 0; i < anzColumns; i++)
                {
                    var se = new TextStyleElement { FONTSIZE = 8, BOLD = true };
                    // Spaltenname
                    var aielement = new Textelement(OutputType.RTF, table.Columns[i].ColumnName, se, string.Empty, 0) { Alignment = ALIGN.Center };

                    aTable.Add(i, 0, aielement);
                    aTable.set_CellColor(i, 0, "150150150");
                    // These are set inside the column loop, so they are set again for each column.
                    // A table without columns keeps the grid defaults.
                    aTable.Border = 2;
                    aTable.AppearHeader = true;
                    // Starting at 5 means that empty or short columns still get a width of 1.25.
                    int maxFeldlaenge = 5;
                    // Row 0 holds the column names, so data row j reads table row j-1.
                    for (int j = 1; j < anzRows + 1; j++)
                    {
                        // Only Environment.NewLine counts as a break here. For example, "abc" plus
                        // NewLine plus "abcdefgh" measures 8, not 11.
                        if (table.Rows[j - 1].ItemArray[i].ToString().Contains(Environment.NewLine))
                        {
                            // Empty lines are kept by StringSplitOptions.None, but with length 0
                            // they never raise the maximum.
                            var arrZellenInhalt = table.Rows[j - 1].ItemArray[i].ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                            for (int zi = 0; zi < arrZellenInhalt.Length; zi++)
                            {
                                if (arrZellenInhalt[zi].Length > maxFeldlaenge)
                                    maxFeldlaenge = arrZellenInhalt[zi].Length;
                            }
                        }
                        else if (table.Rows[j - 1].ItemArray[i].ToString().Length > maxFeldlaenge)
                            maxFeldlaenge = table.Rows[j - 1].ItemArray[i].ToString().Length;
                        ProzessBarValue += 1;
                    }
                    // Width is 0.25 per character of the longest line, with a minimum of 5
                    // characters (1.25).
                    aTable.set_ColumnWidth(i, maxFeldlaenge * 0.25);
                }
                for (int row = 1; row < anzRows + 1; row++)
                {
                    for (int i = 0; i < anzColumns; i++)
                    {
                        var se = new TextStyleElement { FONTSIZE = 8 };
                        // A cell whose text is exactly NULL is printed in blue.
                        if (table.Rows[row - 1][i].ToString() == "NULL")
                            se.FONTCOLOR = new writerColor(0, 0, 255);

                        // A database null turns into an empty string through DBNull.ToString, so
                        // only the literal text NULL is shown in blue.
                        var aielement = new Textelement(OutputType.RTF, table.Rows[row - 1][i].ToString(), se, string.Empty, 0);
                        aielement.del_last_CRLF();

                        aTable.Add(i, row, aielement);
                        ProzessBarValue += 1;
                    }
                }
                rep.Add(aTable);
            }

            // An exception from deleting, creating or writing the file ends up in the catch block
            // below.
            try
            {
                if (File.Exists(exportpath)) File.Delete(exportpath);
                var sw = new StreamWriter(exportpath, false, System.Text.Encoding.Default);
                sw.Write(rep.getPage());
                sw.Close();
                return new List<string> { exportpath };
            }
            catch
            {
                // The caller gets null and the bar goes back to zero, so no partial progress is
                // left on display.
                ProzessBarValue = 0;
                return null;
            }
        }

        public override int ID
        {
            // The HTML exporter returns 5, so each format has its own ID.
            get { return 1; }
        }

        public override string Description
        {
            get { return Resources.DataClassRTFExport_Description; }
        }
    }
}
