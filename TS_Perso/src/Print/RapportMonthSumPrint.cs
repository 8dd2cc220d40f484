/*
 * Builds a monthly supplement report for the selected contracts, either as a C1 print document or
 * by filling an Excel or Word template. GetDocument commits pending settings edits, stores the
 * period and hands the RapportManager's Rapporte to CreateDocument. CreateDocument groups those
 * rows by month and then by rapport, and writes one page per month: a header table followed by one
 * grid per rapport. A single m_settings instance holding the signature column flag and width is
 * shared by LoadSettings, SaveSettings, the settings control and CreateDocument. Export asks for a
 * template and routes the rows through a RapportConverter into MergeWorkbook or MergeWordDoc.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Aspose.Cells;
using Font = System.Drawing.Font;
using Aspose.Words;
using Aspose.Words.MailMerging;
using C1.C1Preview;
using Jalbeno.Core.Forms.Views;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Aspose;
using Jalbeno.Framework.Aspose.Excel;
using Jalbeno.Framework.Aspose.Word;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Rapport;

#endregion

namespace Jalbeno.Perso.Print
{

    // Zuschlags - Monatsbericht
    // Gibt pro Vertrag die Summen aller Faktoren pro Monat aus
    public class RapportMonthSumPrint : IReport2
    {
        #region Members

        /// <summary>
        /// Table layout: columns 0 and 1 are fixed, and each rapport column takes three table
        /// columns from index 2 on (value, pay, correction), so rapport column 1 maps to table
        /// columns 5, 6 and 7.
        /// </summary>
        private const int ColumnIdOfPersonId = 0;
        private const int ColumnIdOfPersonName = 1;
        private const int NumFixedCols = 2; // PersonId , PersonName

        private readonly ISettingsService m_settingsService;
        private C1PrintDocument m_c1PrintDocument;
        private C1Helper m_c1Helper;
        private RapportConverter m_rapportConverter;

        private ReportPeriod m_reportPeriod;
        private readonly RapportMonthSumPrintSettings m_settings;
        private RapportMonthSumPrintSettingsControl m_settingsControl;

        /// <summary>
        /// Static, so every instance loads and saves under the same section and key.
        /// </summary>
        private static readonly SettingsInfo SettingsInfo = new SettingsInfo { Section = "RapportMonthSumPrint", Key = "Settings" };
        #endregion

        #region Constructor

        public RapportMonthSumPrint(ISettingsService settingsService)
        {
            m_settingsService = settingsService;
            m_c1PrintDocument = new C1PrintDocument();
            // All four margins are 25.4 mm.
            m_c1PrintDocument.PageLayouts.Default.PageSettings = new C1PageSettings(false, PaperKind.A4, false, "25.4mm", "25.4mm", "25.4mm", "25.4mm");
            // Raises PropertyChanged for IsBusy whenever this document's busy state changes.
            m_c1PrintDocument.BusyStateChanged += (sender, e) => OnPropertyChanged("IsBusy");
            m_settings = new RapportMonthSumPrintSettings();
        }

        #endregion

        #region Private Member
        #region Document Create

        private C1PrintDocument CreateDocument(IList<RapportMatrix> data, string descriptionOfSelection, RapportMonthSumPrintSettings settings)
        {
            // A width of 0 or less suppresses the signature column even when the flag is set.
            bool addSignatureColumn = settings.AddSignatureColumn && settings.SignatureColumnWidth > 0;

            // Document erstellen
            m_c1Helper = new C1Helper();
            // Replaces the document held in the field, so IsBusy and the return value refer to the
            // helper's new document.
            m_c1PrintDocument = m_c1Helper.Document;
            m_c1PrintDocument.Style.Font = new Font("Arial Narrow", 8);

            // Daten nach Monat gruppieren 
            List<IGrouping<YearMonth, RapportMatrix>> months = data.GroupBy(m => m.YearMonth).ToList();

            // pro Monat
            for (int monthNum = 0; monthNum < months.Count; monthNum++)
            {
                // Seitenumbruch
                if (monthNum > 0)
                {
                    // The page break is added before every month except the first, so each month
                    // starts on its own page.
                    var text = new RenderText { BreakAfter = BreakEnum.Page };
                    m_c1PrintDocument.Body.Children.Add(text);
                }

                // Relies on m_reportPeriod, which GetDocument assigns before calling here.
                CreateReportHeader(descriptionOfSelection, months[monthNum].Key, m_reportPeriod.Period);
                bool firstTable = false;

                // pro Rapport
                foreach (IGrouping<ts_DataRapport, RapportMatrix> rapport in months[monthNum].OrderBy(a => a.Contract.ContractType.PersoParameter.RapportID).ThenBy(m => m.Contract.Person.Suchname).GroupBy(r => r.Contract.ContractType.PersoParameter.Rapport))
                {

                    // firstTable is set once a table has been written, so the blank line only
                    // separates tables and never precedes the first one. Rows were sorted by
                    // RapportID and Suchname before grouping, and grouping keeps that order, so
                    // tables follow RapportID and rows follow the name.
                    if (firstTable)
                    {
                        m_c1PrintDocument.Body.Children.Add(new RenderText("\n"));
                    }
                    else
                    {
                        firstTable = true;
                    }

                    // Spalten der Tabelle
                    ts_DataRapport rapportType = rapport.Key;

                    // With fewer than 6 rapport columns, every column gets a fixed 15 mm width and
                    // a trailing blank column is always added.
                    bool customPageWidth = rapportType.RapportSpalte.Count() < 6;
                    // Tabelle
                    RenderTable rt = new RenderTable();
                    rt.Style.Borders.All = new LineDef(0.5, Color.Black);
                    rt.Style.GridLines.All = new LineDef(0.5, Color.Black);

                    rt.Cols[ColumnIdOfPersonId].Width = "20mm";
                    rt.Cells[0, ColumnIdOfPersonId].Text = Properties.Resources.RapportMonthSumPrint_PersonalNoText;
                    rt.Cols[ColumnIdOfPersonName].Width = "30mm";
                    rt.Cells[0, ColumnIdOfPersonName].Text = Properties.Resources.RapportMonthSumPrint_PersonalNameText;

                    // Both header rows are rotated and shaded: row 0 holds the column titles and
                    // row 1 the pay and correction captions.
                    rt.Rows[0].Style.TextAngle = 90;
                    rt.Rows[1].Style.TextAngle = 90;
                    rt.Rows[0].Style.BackColor = Color.LightGray;
                    rt.Rows[1].Style.BackColor = Color.LightGray;

                    int col = 0;

                    foreach (ts_DataRapportSpalte spalte in rapportType.RapportSpalte)
                    {
                        // The header combines Lohnart, the wage type number when one is set, and
                        // LohnBez on a new line.
                        rt.Cells[0, NumFixedCols + col].Text = spalte.Lohnart;

                        if (spalte.WageType != null)
                        {
                            rt.Cells[0, NumFixedCols + col].Text = rt.Cells[0, NumFixedCols + col].Text.AddWithSpace(spalte.WageType.Number);
                        }

                        rt.Cells[0, NumFixedCols + col].Text = rt.Cells[0, NumFixedCols + col].Text.Add(spalte.LohnBez, "\n");

                        // The title spans the value, pay and correction columns. Row 1 captions
                        // only the last two.
                        rt.Cells[0, NumFixedCols + col].SpanCols = 3;
                        rt.Cells[1, NumFixedCols + col + 1].Text = Properties.Resources.RapportMonthSumPrint_PayColCaption;
                        rt.Cells[1, NumFixedCols + col + 2].Text = Properties.Resources.RapportMonthSumPrint_CorrectionColCaption;

                        // The value column starts hidden only for NoPrintIfEmpty, and pay and
                        // correction always start hidden. SetValueAndFormatCell shows a column
                        // once any row writes a non-zero value into it.
                        rt.Cols[NumFixedCols + col].Visible = !spalte.NoPrintIfEmpty;
                        // only visible if there is a wert next to pay
                        rt.Cols[NumFixedCols + col + 1].Visible = false;
                        rt.Cols[NumFixedCols + col + 2].Visible = false;

                        if (customPageWidth)
                        {
                            rt.Cols[NumFixedCols + col].Width = "15mm";
                            rt.Cols[NumFixedCols + col + 1].Width = "15mm";
                            rt.Cols[NumFixedCols + col + 2].Width = "15mm";
                        }

                        // Advances to the next three-column block.
                        col = col + 3;
                    }

                    // Add empty col for signature
                    if (customPageWidth || addSignatureColumn)
                    {
                        // Writing to this cell creates the extra column. With a custom page width
                        // it keeps the table's default width; otherwise a setting of 40 yields
                        // "40mm".
                        rt.Cells[0, NumFixedCols + col].Text = "";
                        if (!customPageWidth)
                        {
                            rt.Cols[NumFixedCols + col].Width = settings.SignatureColumnWidth + "mm";
                        }
                    }

                    // Data rows start below the two header rows.
                    int row = 2;
                    // Zeile pro Rapport yearmonth und contract
                    foreach (RapportMatrix matrixRow in rapport)
                    {
                        var rr = rt.Rows[row];
                        rr[ColumnIdOfPersonId].Text = matrixRow.Contract.Person.PersonnelNo;
                        rr[ColumnIdOfPersonName].Text = matrixRow.Contract.Person.ToString("C");

                        col = 0;
                        // Assumes the matrix's Spalten and GetKonto indexes line up with
                        // rapportType.RapportSpalte by position.
                        for (int i = 0; i < rapportType.RapportSpalte.Count; i++)
                        {

                            double value = matrixRow.GetZulageFaktorWithDiffAccountSum(i);

                            // Minute columns are converted to hours before display.
                            if (matrixRow.Spalten[i].IsMinute) {
                                value = value.ToHour();
                            }

                            SetValueAndFormatCell(value, rr[NumFixedCols + col], rapportType.RapportSpalte.Count);
                            IList<ts_DataZeitkontenMonat> kontenListe = matrixRow.GetKonto(i);
                            if (kontenListe != null)
                            {
                                // The pay cell comes from the first non-zero account of type
                                // LohnEffektiv or LohnZulage.
                                ts_DataZeitkontenMonat konto = kontenListe.FirstOrDefault(a => (a.ZmType == ts_DataZeitkontenMonat.eZmType.LohnEffektiv || a.ZmType == ts_DataZeitkontenMonat.eZmType.LohnZulage) &&
                                        a.Wert != 0);
                                if (konto != null && konto.Wert != 0)
                                {
                                    double payValue = konto.Wert;
                                    if (konto.ZmType == ts_DataZeitkontenMonat.eZmType.LohnZulage)
                                    {
                                        payValue = payValue * -1; // Vorzeichen umkehren, in der DB ist der wert als minus geschrieben.
                                    }
                                    SetValueAndFormatCell(payValue, rr[NumFixedCols + col + 1], rapportType.RapportSpalte.Count);
                                }

                                // The correction cell comes from the first Korrektur account. A
                                // zero value leaves the cell empty and its column hidden.
                                konto = kontenListe.FirstOrDefault(a => a.ZmType == ts_DataZeitkontenMonat.eZmType.Korrektur);
                                if (konto != null && konto.Wert != 0)
                                {
                                    SetValueAndFormatCell(konto.Wert, rr[NumFixedCols + col + 2], rapportType.RapportSpalte.Count);
                                }
                            }

                            col = col + 3;
                        }

                        row++;
                    }

                    m_c1PrintDocument.Body.Children.Add(rt);
                }
                // One footer is added per month, after all of that month's tables.
                m_c1Helper.AddPageFooter();
            }

            // With no data there are no months, so the returned document has no body content.
            return m_c1PrintDocument;

        }


        /// <summary>
        /// Erstellt die Headertabelle(n) mit den Aufteilungen
        /// </summary>
        private void CreateReportHeader(string descriptionOfSelection, YearMonth yearMonth, Zeitraum period)
        {
            // This four-column header table shows the report name and selection on the left and
            // the date block right-aligned in column 3.
            RenderTable tbl = new RenderTable();

            // Rapport / Type
            tbl.Cols[0].Width = 2;

            tbl.Cols[2].Width = 1;
            tbl.Cells[0, 0].Text = Name + ": " + descriptionOfSelection;

            tbl.Cols[1].Width = 2;
            // When Year is greater than 0, the rows show the year and the month name. Otherwise
            // they show the period's start date on top and its end date below.
            tbl.Cells[0, 3].Text = yearMonth.Year > 0 ? yearMonth.Year.ToString() : period.Start.ToShortDateString();
            tbl.Cells[0, 3].Style.TextAlignHorz = AlignHorzEnum.Right;
            tbl.Rows[0].Style.FontSize = 12;
            tbl.Rows[0].Style.FontBold = true;

            tbl.Cells[1, 3].Text = yearMonth.Year > 0 ? yearMonth.GetMonthName() : period.End.ToShortDateString();
            tbl.Cells[1, 3].Style.TextAlignHorz = AlignHorzEnum.Right;
            tbl.Rows[1].Style.FontSize = 12;
            tbl.Rows[1].Style.FontBold = true;

            m_c1PrintDocument.Body.Children.Add(tbl);
        }

        /// <summary>
        /// Every cell gets right alignment and word wrap. Only a non-zero value writes text and
        /// makes the column visible, so zeros leave the cell blank. The format "0.0#" turns 3 into
        /// "3.0" and 2.456 into "2.46". The font drops to 7 when there are more than 16 rapport
        /// columns (cols counts rapport columns, not table columns).
        /// </summary>
        private static void SetValueAndFormatCell(double value, TableCell cell, int cols)
        {
            cell.Style.TextAlignHorz = AlignHorzEnum.Right;
            cell.Style.WordWrap = true;

            if (value != 0)
            {
                cell.Table.Cols[cell.Col].Visible = true;
                cell.Text = value.ToString("0.0#");
                cell.Style.FontSize = cols > 16 ? 7 : 8;
            }
        }

        #endregion


        #region Setting Controll

        #endregion Settings

        /// <summary>
        /// Also used as the title prefix in the report header.
        /// </summary>
        public string Name
        {
            get { return Properties.Resources.RapportMonthSumPrint_ReportName; }
        }

        public bool AllowYearSeasonSelection
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Reports false when there is no document, and true for any state other than Ready.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                if (m_c1PrintDocument == null)
                {
                    return false;
                }

                return m_c1PrintDocument.BusyState != BusyStateEnum.Ready;
            }
        }

        public UserControl SettingsControl
        {
            get
            {
                // Created once on first access and bound to m_settings, so later reads return the
                // same control (the one the view docks and EndEdit commits).
                m_settingsControl = m_settingsControl ?? new RapportMonthSumPrintSettingsControl
                {
                    BackColor = Color.Transparent,
                    Data = m_settings,
                };
                return m_settingsControl;
            }
        }

        /// <summary>
        /// Copies the values into the existing m_settings instead of replacing it, because the
        /// settings control holds that same instance as its Data. If nothing is stored, the current
        /// values stay.
        /// </summary>
        public void LoadSettings()
        {
            RapportMonthSumPrintSettings data = m_settingsService.GetGlobalSetting<RapportMonthSumPrintSettings>(SettingsInfo);
            if (data == null)
            {
                return;
            }
            m_settings.AddSignatureColumn = data.AddSignatureColumn;
            m_settings.SignatureColumnWidth = data.SignatureColumnWidth;
        }

        /// <summary>
        /// EndEdit runs first so edits still pending in the control reach m_settings before it is
        /// persisted.
        /// </summary>
        public void SaveSettings()
        {
            if (m_settingsControl != null)
            {
                m_settingsControl.EndEdit();
            }
            m_settingsService.SetGlobalSetting(SettingsInfo, m_settings);
        }

        /// <summary>
        /// Commits control edits so this run uses the latest signature settings, and stores the
        /// period for CreateReportHeader before building the document.
        /// </summary>
        public C1PrintDocument GetDocument(ReportPeriod period, IList<ts_DataPersContract> contracts, string descriptionOfSelection)
        {

            if (m_settingsControl != null)
            {
                m_settingsControl.EndEdit();
            }

            m_reportPeriod = period;


            RapportManager manager = new RapportManager(period, contracts);
            return CreateDocument(manager.Rapporte, descriptionOfSelection, m_settings);
        }

        #endregion



        #region Tabellen exportieren

        /// <summary>
        /// True only when the template's file format equals the requested one.
        /// </summary>
        private static bool CheckFormat(ts_DataTemplate temp, ts_FileTools.FileFormat checkFormat)
        {
            return temp.FileFormat == checkFormat;
        }

        #region Excel Vorlage ausfüllen

        /// <summary>
        /// A missing template raises an ApplicationException combining the two resource messages.
        /// The converter is kept in m_rapportConverter, and the output name is outputPath plus a
        /// dot plus the extension, so "report" and "xlsx" give "report.xlsx".
        /// </summary>
        private void MergeWorkbook(IList<RapportMatrix> matrixes, string outputPath, string extension, ts_DataTemplate template)
        {
            if (template == null)
            {
                throw new ApplicationException(Properties.Resources.RapportExtraPayPerCostUnit_NoTemplateForRapportSet + Environment.NewLine +
                    Properties.Resources.RapportExtraPayPerCostUnit_SetTemplateInMasterdata);
            }

            m_rapportConverter = new RapportConverter(matrixes);
            ExcelFieldMerger merger = new ExcelFieldMerger(m_rapportConverter, template.GetDokPath());
            Workbook workbook = merger.MergeFile();

            workbook.Save(outputPath + "." + extension);
        }

        #endregion

        #region Word Vorlage ausfüllen

        private void MergeWordDoc(IList<RapportMatrix> matrixes, string outputPath, string extension, ts_DataTemplate template)
        {
            // The Aspose license is loaded before any Word document is opened.
            AsposeTools.LoadLicense();

            if (template == null)
            {
                throw new ApplicationException(Properties.Resources.RapportExtraPayPerCostUnit_NoTemplateForRapportSet + Environment.NewLine +
                   Properties.Resources.RapportExtraPayPerCostUnit_SetTemplateInMasterdata);
            }

            m_rapportConverter = new RapportConverter(matrixes);

            Document doc;
            try
            {
                // A tsDataVorlagenException while opening the template is rethrown as an
                // ApplicationException that keeps the message and the inner exception.
                doc = new Document(template.GetDokPath());
            }
            catch (tsDataVorlagenException ex)
            {
                throw new ApplicationException(ex.Message, ex);
            }
            // The template's merge fields read from a data source named "Rapport" built on the
            // converter.
            WordTools.ExecuteMailMerge(doc, new FieldConverterDataSource(m_rapportConverter, "Rapport"), null);

            // The save format is chosen from the extension, so the extension decides the file
            // type.
            doc.Save(outputPath + "." + extension, WordTools.GetFormatByExtension(extension));
        }
        #endregion

        #endregion


        #region IExporter

        /// <summary>
        /// Returns false without building any data when the user picks no template. Formats other
        /// than Excel and Word also return false, after the manager is built. Because the template
        /// is checked here, the null-template branches in the merge methods are not reached through
        /// this path.
        /// </summary>
        public bool Export(ts_FileTools.FileFormat format, ReportPeriod period, IList<ts_DataPersContract> contracts, string outputPath, string extension)
        {
            TemplateDialogResult templateResult = SelectTemplateDialog.ShowTemplateSelector(tsReportType.Rapport, format);
            if (templateResult.Template == null)
            {
                return false;
            }
            ts_DataTemplate template = templateResult.Template;
            RapportManager manager = new RapportManager(period, contracts);
            switch (format)
            {
                case ts_FileTools.FileFormat.Excel:
                    MergeWorkbook(manager.Rapporte, outputPath, extension, template);

                    return true;
                case ts_FileTools.FileFormat.Word:
                    MergeWordDoc(manager.Rapporte, outputPath, extension, template);
                    return true;
                default:
                    return false;
            }

        }

        public bool AllowOnlyYearSeasonSelection
        {
          get { return false;  }
        }

      #endregion

        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifications with a null or empty name are dropped, as are notifications with no
        /// subscribers.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null && !String.IsNullOrEmpty(name))
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        /// <summary>
        /// The accessors store no handlers, so subscribing has no effect and the event is never
        /// raised.
        /// </summary>
        public event System.EventHandler SettingChanged
        {
            add { }
            remove { }
        }
    }
}
