/*
 * Renders every table of the DataSet as an HTML report and writes it to the export path. Each
 * table adds two parts to one Reportelement: a heading with the table name, and a Tableelement
 * with the column names in row 0 and the cell texts in the rows below. Before the cells are
 * filled, each column is scanned for its longest line of text, and that length sets the column
 * width. The page from rep.getPage() replaces any existing file. The method returns a one-element
 * list with the path, or null if deleting or writing the file fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Jalbeno.Export.Properties;
using Jalbeno.Writer;
using writer = Jalbeno.Writer;

namespace Jalbeno.Export.FlexExport
{
    public class DataClassHTMLExport : DataClassBaseExport
    {
        private readonly ProgressBar m_progressBar;

        public DataClassHTMLExport()
        {
            FileExtentions = "html";
            DialogFilter = Resources.DataClassHTMLExport_FileFilter;
        }

        public override List<string> WriteExportFile(DataSet ds, string exportpath)
        {
            var rep = new Reportelement(writer.OutputType.HTML, PaperSize.A3);
            var idStyle = new TextStyleElement { FONTSIZE = 12, BOLD = true, UNDERLINE = true };

            foreach (DataTable table in ds.Tables)
            {
                int anzRows = table.Rows.Count;
                int anzColumns = table.Columns.Count;

                // The added maximum matches this table's increments: one for the heading, one per
                // cell in the width scan and one per cell when filling. So 3 rows by 4 columns
                // adds 25.
                if (m_progressBar != null)
                    m_progressBar.Maximum += anzRows * anzColumns * 2 + 1;

                rep.Add(new Textelement(writer.OutputType.HTML, table.TableName, idStyle, string.Empty, 1));
                // The extra row holds the column headers, so data row r of the DataTable sits at
                // table row r+1.
                var aTable = new Tableelement(writer.OutputType.HTML, anzColumns, anzRows + 1);
                aTable.MinRowHighAll = 0.4;
                ProzessBarValue += 1;
                for (int i = 0; i < anzColumns; i++)
                {
                    var se = new TextStyleElement { FONTSIZE = 8, BOLD = true };
                    // Spaltenname
                    var aielement = new Textelement(writer.OutputType.HTML, table.Columns[i].ColumnName, se, string.Empty, 0) { Alignment = ALIGN.Center };
                    aTable.Add(i, 0, aielement);
                    aTable.set_CellColor(i, 0, "150150150");
                    aTable.Border = 2;
                    aTable.AppearHeader = true;
                    // Widths start from 5 characters, so short or empty columns keep a minimum
                    // width. For multi-line cells only the longest line counts.
                    int maxFeldlaenge = 5;
                    for (int j = 1; j < anzRows + 1; j++)
                    {
                        if (table.Rows[j - 1].ItemArray[i].ToString().Contains(Environment.NewLine))
                        {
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

                    // Width is a quarter unit per character. A longest line of 20 characters gives
                    // 5.0, and a column of short values gives 1.25.
                    aTable.set_ColumnWidth(i, maxFeldlaenge * 0.25);
                }

                for (int row = 1; row < anzRows + 1; row++)
                {
                    for (int i = 0; i < anzColumns; i++)
                    {
                        var se = new TextStyleElement { FONTSIZE = 8 };

                        // Convert.ToString turns DBNull into an empty string.
                        var zellenInhalt = Convert.ToString(table.Rows[row - 1].ItemArray[i]);

                        var aielement = new Textelement(writer.OutputType.HTML, zellenInhalt, se, string.Empty, 0);
                        aielement.del_last_CRLF();
                        aTable.Add(i, row, aielement);
                        ProzessBarValue += 1;
                    }
                }
                rep.Add(aTable);
            }

            StreamWriter srwOut;
            try
            {
                if (File.Exists(exportpath)) File.Delete(exportpath);
                srwOut = new StreamWriter(exportpath, false, System.Text.Encoding.Default);
                srwOut.Write(rep.getPage());
                srwOut.Close();
                return new List<string> { exportpath };
            }
            catch
            {
                // On any failure the progress value is reset and null is returned instead of the
                // path list.
                ProzessBarValue = 0;
                return null;
            }
        }

        public override int ID
        {
            get { return 5; }
        }

        public override string Description
        {
            get { return Resources.DataClassHTMLExport_Description; }
        }
    }
}
