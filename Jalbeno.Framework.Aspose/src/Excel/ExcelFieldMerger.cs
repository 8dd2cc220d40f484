using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Aspose.Cells;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Range = Aspose.Cells.Range;

namespace Jalbeno.Framework.Aspose.Excel
{
    /// <summary>
    /// Liefert eine Merge-Dokumentausgabe aus einer Excel-Vorlagen-Date
    /// </summary>
    public class ExcelFieldMerger
    {
        private readonly IConverter m_converter;
        private readonly string m_inputPath ;


        public ExcelFieldMerger(IConverter converter, string inputPath)
        {
            m_converter = converter;
            m_inputPath = inputPath;
        }

        /// <summary>
        /// Wenn true wird jeder Datensatz in die Ausgabedatei gefügt (in der gesetzten Range)
        /// </summary>
        public bool MailMergeInSource { get; set; }

        /// <summary>
        /// Liefert das Workbook als Ergebnis mit den Daten des Converters
        /// </summary>
        /// <returns></returns>
        public Workbook MergeFile()
        {
            // The license must be loaded before the template is opened.
            AsposeTools.LoadLicense();
            var model = new Workbook(m_inputPath);
            var errors = new StringBuilder();
            Workbook output;
            if (MailMergeInSource)
            {
                output = FillWorkbookForSingleData(model, errors);
            }
            else
            {
                output = FillWorkbookForListData(model, errors);
            }
            
            // Field errors from all records are gathered and thrown together after filling, so one
            // failing record does not stop the rest.
            if (errors.Length > 0)
            {
                throw new ApplicationException(errors.ToString());
            }

            return output;
        }


        private Workbook FillWorkbookForListData(Workbook model, StringBuilder errors)
        {
            var output = new Workbook();
            output.Worksheets.Clear();
            // The output gets empty sheets with the template's names, paper and column widths,
            // ready for the copied blocks.
            CreateWorksheets(model, output);
            var startRows = new Dictionary<Worksheet, int>();
            // Each record refills the template's named cells and then appends a copy of the whole
            // template sheet below the previous copy.
            while (m_converter.MoveNext())
            {
                try
                {
                    FillCellsViaRangeName(model);
                }
                catch (ApplicationException e)
                {
                    errors.AppendLine(e.Message);
                }

                // The copy runs even when filling failed, so the block still appears with whatever
                // values were written.
                CreateOutputRange(model, output, startRows);
            }

            return output;
        }


        /// <summary>
        /// Only the first record is used; the template itself is filled and returned, with named
        /// cells set before smart markers.
        /// </summary>
        private Workbook FillWorkbookForSingleData(Workbook model, StringBuilder errors)
        {
            if (m_converter.MoveNext())
            {
                try
                {
                    FillCellsViaRangeName(model);
                    FillCellsViaSmartMarkers(model);
                }
                catch (ApplicationException e)
                {
                    errors.AppendLine(e.Message);
                }
            }
            return model;
        }


        private void CreateOutputRange(Workbook model, Workbook output, Dictionary<Worksheet, int> startRows)
        {
            string sheetName;
            Worksheet wsInput;
            // A "sheetname" value picks the template sheet for this record; otherwise the first
            // sheet is used, and an unknown name skips the record.
            if (m_converter.GetValue("sheetname", out sheetName))
            {
                wsInput = model.Worksheets[sheetName];
            }
            else
            {
                wsInput = model.Worksheets[0];
            }
            if (wsInput == null)
            {
                return;
            }
            Worksheet wsOutput = output.Worksheets[wsInput.Name];

            // The block size is the used area of the template sheet; with MaxRow 9 each record
            // takes 10 rows.
            int maxrow = wsInput.Cells.MaxRow + 1;
            int maxcol = wsInput.Cells.MaxColumn + 1;
            if (!startRows.ContainsKey(wsInput))
            {
                // Start rows are tracked per template sheet, so records for different sheets stack
                // independently.
                startRows.Add(wsInput, 0); // in die erste Zeile die Daten kopieren
            }

            Range inputRange = wsInput.Cells.CreateRange(0, 0, maxrow, maxcol);
            Range outputRange = wsOutput.Cells.CreateRange(startRows[wsInput], 0, maxrow, maxcol);
            outputRange.Copy(inputRange);

            for (int i = 0; i < maxrow; i++)
            {
                // Copying a range does not carry row heights, so they are set row by row at the
                // offset.
                wsOutput.Cells.SetRowHeight(i + startRows[wsInput], wsInput.Cells.GetRowHeight(i));
            }
            // The print area grows by one comma-separated block per record.
            wsOutput.PageSetup.PrintArea = wsOutput.PageSetup.PrintArea.Add("A" + CellsHelper.RowIndexToName(startRows[wsInput]) + ":" + CellsHelper.ColumnIndexToName(wsInput.Cells.MaxColumn + 2) + CellsHelper.RowIndexToName(wsInput.Cells.MaxRow + startRows[wsInput]), ",");
            // With a 10-row template the next record starts at row 10, then 20, and so on.
            startRows[wsInput] += maxrow; // setze die Start-Zelle für den nächsten Datensatz
        }


        private void CreateWorksheets(Workbook model, Workbook output)
        {
            foreach (Worksheet ws in model.Worksheets)
            {
                // Spaltenanzahl ermitteln
                int maxcol = ws.Cells.MaxColumn;
                // This holds the column count, not a row count: it bounds the column width loop.
                int maxrow = maxcol + 1;
                // Neues Worksheet anlegen
                var wsOut = output.Worksheets.Add(ws.Name);
                // übernimm das Papierformat
                wsOut.PageSetup.PaperSize = ws.PageSetup.PaperSize;
                wsOut.PageSetup.Orientation = ws.PageSetup.Orientation;

                // Spaltenbreite übernehmen
                for (int i = 0; i < maxrow; i++)
                {
                    wsOut.Cells.SetColumnWidth(i, ws.Cells.GetColumnWidth(i));
                }

                // The print area starts empty so later records can append to it.
                if (wsOut.PageSetup.PrintArea == null)
                {
                    wsOut.PageSetup.PrintArea = string.Empty;
                }
                SetWorksheetPageSize(ws, wsOut);
            }
        }

        /// <summary>
        /// Creates a dynamic header region for the PageSetup.PrintArea, based by the original WS size
        /// </summary>
        /// <param name="wsOut">the new worksheet.</param>
        /// <param name="ws">The original PageSetup.</param>
        private static void SetWorksheetPageSize(Worksheet ws, Worksheet wsOut)
        {
            // Zero for both fit values disables fit-to-page so the zoom computed below takes
            // effect.
            wsOut.PageSetup.FitToPagesWide = 0;
            wsOut.PageSetup.FitToPagesTall = 0;
            wsOut.HorizontalPageBreaks.Clear();

            // An empty template sheet reports -1 and keeps the default zoom.
            if (ws.Cells.MaxRow == -1 || ws.Cells.MaxColumn == -1)
            {
                return;
            }
            Range printRng = ws.Cells.CreateRange("A1", CellsHelper.CellIndexToName(ws.Cells.MaxRow, ws.Cells.MaxColumn));
            double outputH = 0;
            for (int i = 0; i < printRng.RowCount; i++)
            {
                outputH += ws.Cells.GetRowHeightInch(i + printRng.FirstRow);
            }
            var paper = System.Drawing.Printing.PaperKind.A4;
            foreach (var item in Jalbeno.Framework.Tools.ts_Tools.EnumToList<System.Drawing.Printing.PaperKind>())
            {
                // The paper name is matched to PaperKind by dropping the first five characters of
                // the Aspose name; with no match A4 is kept.
                if (item.Value == ws.PageSetup.PaperSize.ConvertToString().Substring(5))
                {
                    paper = item.Key;
                }
            }
            System.Drawing.Printing.PaperSize pSiz = Jalbeno.Framework.Tools.ts_Convert.GetPaperSizeByPaperKind(paper);
            int pSizH = (int)Jalbeno.Framework.Tools.ts_Convert.HundredthsOfInchToMillimeters(pSiz.Height);
            if (ws.PageSetup.Orientation == PageOrientationType.Landscape)
            {
                pSizH = (int)Jalbeno.Framework.Tools.ts_Convert.HundredthsOfInchToMillimeters(pSiz.Width);
            }
            // The zoom is the template height against the paper height in percent; 200 mm of rows
            // on 297 mm A4 portrait gives 67. Values outside 10 to 400 are ignored.
            int zoom = (int)(Jalbeno.Framework.Tools.ts_Convert.InchToMillimeters(outputH) / pSizH * 100);
            if (zoom >= 10 && zoom <= 400)
            {
                wsOut.PageSetup.Zoom = zoom;
            }
        }


        /// <summary>
        /// Versucht die RangeNamen des Dokuments nach dem Vorschub zu explodieren.
        /// </summary>
        /// <param name="model">Document with content</param>
        private void FillCellsViaRangeName(Workbook model)
        {
            string sheetName;
            if (!m_converter.GetValue("sheetname", out sheetName))
            {
                // An empty sheet name means all names are filled and no prefix is stripped from
                // field names.
                sheetName = string.Empty; //Nur Bereichnamen der aktuellen Datenzeile setzen
            }

            // ist doch klar : aber : Ich muss immer wieder alles durchlaufen, da sonst Fehler kommt
            // dass Range nicht mehr da ist.
            foreach (Name nameRange in model.Worksheets.Names)
            {
                // A name is written only if it points to exactly one single cell and, with a sheet
                // name set, starts with that sheet name.
                FillSheet(nameRange, sheetName);
            }
        }

        /// <summary>
        /// Versucht die SmartMarker des Dokuments nach dem Vorschub zu explodieren.
        /// </summary>
        /// <param name="model">Document with content</param>
        private void FillCellsViaSmartMarkers(Workbook model)
        {
            string sheetName;
            if (!m_converter.GetValue("sheetname", out sheetName))
            {
                sheetName = string.Empty; //Nur Bereichnamen der aktuellen Datenzeile setzen
            }

            var wd = new WorkbookDesigner(model);
            var markers = wd.GetSmartMarkers();
            foreach (string marker in markers)
            {
                // Only markers starting with "&=$" are filled; the three characters are cut off to
                // get the field name and parameters.
                if (!marker.StartsWith("&=$"))
                    continue;

                string fieldWithParams = marker.Substring(3);
                if (fieldWithParams.Length < sheetName.Length)
                    continue;
                string fieldname;
                string fieldParameters;
                GetFieldNameAndParameter(sheetName, fieldWithParams, out fieldname, out fieldParameters);
                // Converter-Parameter ermitteln falls es welche gibt

                IConverterFieldSetting sett;
                GetConverterFieldAndSettings(fieldname, fieldParameters, out sett);
                string newValue;
                m_converter.GetValue(fieldname, out newValue, string.Empty, sett);
                // Each marker gets one scalar value, not a list, so the marker yields one cell.
                wd.SetDataSource(fieldWithParams, newValue);
            }
            wd.Process(true);
        }


        /// <summary>
        /// Liefert den Range Namen und konfiguriert ihn
        /// </summary>
        /// <param name="nameRange"></param>
        private void FillSheet(Name nameRange, [NotNull] string sheetName)
        {
            if (nameRange.GetRanges() == null || nameRange.GetRanges().Length != 1)
            {
                //Fehler kann nur eine Zelle belegen.
                return;
            }

            Range cell = nameRange.GetRanges()[0];
            if (cell.ColumnCount != 1 || cell.RowCount != 1)
            {
                //Fehler kann nur eine Zelle belegen.
                return;
            }
            string name = nameRange.Text;
            if (!string.IsNullOrEmpty(sheetName) && !name.StartsWith(sheetName, StringComparison.InvariantCultureIgnoreCase))
                return;

            string fieldname;
            string fieldParameters;
            GetFieldNameAndParameter(sheetName, name, out fieldname, out fieldParameters);

            // Converter-Parameter ermitteln falls es welche gibt
            IConverterFieldSetting sett;
            GetConverterFieldAndSettings(fieldname, fieldParameters, out sett);
            string newValue;
            m_converter.GetValue(fieldname, out newValue, string.Empty, sett);

            //Formatierung von Zelle wurde bereits im Template gemacht nur Textinhalt austauschen
            Cell target = cell.Worksheet.Cells[cell.FirstRow, cell.FirstColumn];
            // Only the value is replaced; the template's formatting stays.
            target.PutValue(newValue);
        }

        /// <summary>
        /// Liefert den passenden verfügbaren Converter und versucht über die Parameter-Setteings die Settings-Property des Converters
        /// mit den Parameter-Settings zu überschreiben
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="fieldParameters"></param>
        /// <param name="sett"></param>
        /// <returns></returns>
        private IConverterField GetConverterFieldAndSettings(string fieldName, string fieldParameters, out IConverterFieldSetting sett)
        {
            sett = null;

            IConverterField convField;
            // A field with its own settings type gets a new instance of it through a public
            // parameterless constructor, with the parameters attached; otherwise plain parameters
            // are used.
            if (m_converter.Fields.TryGetValue(fieldName, out convField) && convField.SettingsType != null && convField.SettingsType != typeof(FieldConverterParameters))
            {
                // ok, es liegen Parameter vor und es existieren eigene Settings für den Converter
                ConstructorInfo constructor = convField.SettingsType.GetConstructor(Type.EmptyTypes);
                sett = (IConverterFieldSetting)constructor.Invoke(null);
                sett.Settings = new FieldConverterParameters(fieldParameters);
                return convField; // Converter liefern wie vom Importverfahren angeben !
            }

            //default Parameter zurück oder, wenn keine da sind leer
            sett = new FieldConverterParameters(fieldParameters);

            return convField; //Converter liefern wie vom Importverfahren angeben, die können intern nach Settings fragen
        }


        /// <summary>
        /// Versucht Feld-Namen und Parameter voneinander zu trennen, falls Parameter vorhanden sind
        /// </summary>
        /// <param name="sheet">Sheet-Name zur Länge</param>
        /// <param name="field">Feldname</param>
        /// <param name="fieldName">Feldname ohne Sheetname</param>
        /// <param name="fieldParameters">Parameter für das Feld</param>
        private static void GetFieldNameAndParameter(string sheet, string field, out string fieldName, out string fieldParameters)
        {
            //Sheetname 1337 / Sheetname1338 / Sheetname¤ / Sheetname\
            string fieldNameAdd = field.Substring(sheet.Length);
            // Parameters start at the first "§" and keep that sign; "Sheet1Price§x" with sheet
            // "Sheet1" gives field "Price" and parameters "§x".
            int endIndex = fieldNameAdd.IndexOf("§", StringComparison.Ordinal);
            if (endIndex < 0)
            {
                endIndex = fieldNameAdd.Length;
            }

            fieldName = fieldNameAdd.Substring(0, endIndex);
            fieldParameters = string.Empty;
            if (endIndex < fieldNameAdd.Length)
            {
                fieldParameters = fieldNameAdd.Substring(endIndex);
            }
        }
    }
}
