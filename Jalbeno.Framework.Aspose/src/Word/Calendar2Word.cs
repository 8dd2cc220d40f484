/*
 * Renders a CalendarMatrix as a year-style Word table, with one column group per matrix column
 * (month) and 31 day rows. Each day becomes a narrow date cell, a text cell listing its
 * appointments and, when the day has exemption-type appointments, a third cell showing their
 * valuation. Widths are given in millimetres for landscape A4 and scaled by the ratio of the
 * chosen paper width to that width. The properties must be set before MakeDocument is called,
 * because it reads them while it builds the table.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using Aspose.Words;
using Aspose.Words.Tables;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Aspose.Word
{
    internal class Calendar2Word
    {
        /// <summary>
        /// Hour from which an appointment counts as an evening entry; those entries get Tag set,
        /// and a day whose only entry is tagged is aligned to the cell bottom.
        /// </summary>
        private const int EveningUntil = 18;
        private readonly CalendarMatrix m_calendar;

        public Calendar2Word(CalendarMatrix calendar)
        {
            Requires.NotNull(calendar, "calendar");

            m_calendar = calendar;
        }

        public string Template { get; set; }
        public Type CastType { get; set; }

        public PaperKind ThisPaperKind { get; set; }

        public bool Landscape { get; set; }

        /// <summary>
        /// Appointments whose runtime type is exactly this type, not a subclass, go to the
        /// valuation cell instead of the text list.
        /// </summary>
        public Type ExemptionType { get; set; }
        public ShowTimes ShowTime { get; set; }
        public string SubjectFormat { get; set; }

        public bool UseHighlightText { get; set; }

        /// <summary>
        /// When not None, each month header shows this count and subtotal in a smaller font.
        /// </summary>
        public CountAppointments CountHighlightText { get; set; }

        /// <summary>
        /// Builds a new document on each call: the header paragraph, a header row of month names,
        /// then 31 rows of day cells, then the default footer. Builder formatting persists from
        /// cell to cell, so each cell resets every property it relies on.
        /// </summary>
        public global::Aspose.Words.Document MakeDocument(string header)
        {
            AsposeTools.LoadLicense();

            var doc = new global::Aspose.Words.Document();

            var a4PaperSize = ts_Convert.GetPaperSizeByPaperKind(PaperKind.A4, true);
            var paperSize = ts_Convert.GetPaperSizeByPaperKind(ThisPaperKind, Landscape);

            // For example, a paper exactly as wide as landscape A4 gives 1.0, and one half as wide
            // gives 0.5, which shrinks the 23.3 mm header cell to 11.65 mm.
            var multiplicator = (double) paperSize.Width/(double) a4PaperSize.Width;

            var builder = new DocumentBuilder(doc);
            ConfigureBuilder(builder, Landscape, ThisPaperKind);

            // Auto-fit is turned off so the explicit widths below hold and the header cells line
            // up with the day cells.
            builder.RowFormat.AllowAutoFit = false;
            builder.CellFormat.FitText = false;

            builder.Writeln(header);

            builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Top;

            for (var j = 0; j < m_calendar.Matrix.NumColumns; j++)
            {
                builder.InsertCell(); // Dieser Zelle wird gleich der Kopf zugewiesen
                // 23.3 mm equals the day cells under this header: 3 + 20.3 without valuation, or 3
                // + 17.3 + 3 with it.
                builder.CellFormat.Width = ConvertUtil.MillimeterToPoint(23.3*multiplicator); // Ein wenig breiter

                builder.Font.Size = 10;
                builder.Bold = true;
                builder.Font.Color = Color.Black;
                builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;

                var column = m_calendar.Matrix.GetColumnKeyByIndex(j);
                builder.Write(column.GetMonthName());

                if (CountHighlightText != CountAppointments.None)
                {
                    builder.Font.Size = 6;
                    builder.Write(" (" + m_calendar.GetMonthCountAndSubtotal(CountHighlightText, column) + ")");
                }
            }

            builder.EndRow();
            builder.Bold = false;

            // The row count is fixed at 31. Positions with no day data still get their cells, so
            // every row has cells under every month.
            for (var i = 0; i < 31; i++)
            {
                // Über alle Monate gehen
                for (var j = 0; j < m_calendar.Matrix.NumColumns; j++)
                {
                    var day = m_calendar.Matrix.GetDataByIndex(i, j);
                    builder.InsertCell();
                    // The date cell has only a left border and the text cell only a right border,
                    // so together they look like one framed box.
                    builder.CellFormat.Borders.Left.LineStyle = LineStyle.Single;
                    builder.CellFormat.Borders.Right.LineStyle = LineStyle.None;
                    builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Top;

                    builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;

                    builder.CellFormat.Width = ConvertUtil.MillimeterToPoint(3*multiplicator);
                    builder.ParagraphFormat.Shading.BackgroundPatternColor = Color.Empty;
                    builder.Font.Size = 6;
                    builder.Font.Color = Color.Black;

                    // Clears the shading left from the previous cell, for example the valuation
                    // color set at the end of the previous day.
                    builder.CellFormat.Shading.ClearFormatting();

                    if (day != null)
                    {
                        builder.CellFormat.Shading.BackgroundPatternColor = day.DayColorsDate.BackColor;
                        builder.Font.Bold = true;
                        builder.Font.Color = Color.Black;
                        builder.Font.Size = 7;
                        // Writes the day of the month followed by a line break, for example "5"
                        // and then the weekday below it.
                        builder.Write(day.Date.ToString("d\n"));
                        builder.Font.Color = Color.Gray;

                        var name = day.Date.ToString("ddd");
                        // The weekday name is cut to at most three characters; three-character
                        // names get size 4 and shorter ones size 5, so both fit the 3 mm cell.
                        if (name.Length > 3) name = name.Left(3);
                        builder.Font.Size = (name.Length > 2) ? 4 : 5;
                        builder.Write(name);
                        builder.Font.Bold = false;
                        builder.Font.Color = Color.Black;
                    }

                    var valuation = string.Empty;
                    var roundValuation = false;
                    var paintValuation = Color.Empty;
                    var text = new List<FormatString>();
                    var lastStart = new DateTime();
                    var lastSubject = string.Empty;

                    // Exemption appointments feed valuation, roundValuation and paintValuation,
                    // and every other appointment becomes a FormatString in text.
                    if ((day != null) && (day.Apps != null))
                        foreach (var app in day.Apps)
                        {
                            var block = app as IBlockFormat;
                            if (app.GetType() == ExemptionType)
                            {
                                // Exemptions with status Free add nothing at all.
                                if (app.AppStatus != eAppStatus.Free)
                                {
                                    valuation += app.ToString("C", null);
                                    // True when the exemption starts on this day after midnight,
                                    // or ends on the next day after midnight; && binds before ||.
                                    // Each exemption overwrites the value, so the last one decides
                                    // whether "½" is appended.
                                    roundValuation = ((day.Date == app.Start.Date) &&
                                                      ((app.Start.Hour > 0) || (app.Start.Minute > 0)) ||
                                                      ((day.Date.AddDays(1) == app.End.Date) &&
                                                       ((app.End.Hour > 0) || (app.End.Minute > 0))));

                                    // If the appointment has a block format, only its block color
                                    // is used, and the appointment's own color is ignored even
                                    // when the block color is empty.
                                    if (block != null)
                                    {
                                        if (!block.BlockBackColor.IsEmptyColor())
                                        {
                                            paintValuation = block.BlockBackColor;
                                        }
                                    }
                                    else if (!app.Colors.BackColor.IsEmptyColor())
                                    {
                                        paintValuation = app.Colors.BackColor;
                                    }
                                }
                            }
                            else if ((lastStart != app.Start) ||
                                     (lastSubject != app.ToString(SubjectFormat, null)))
                            {
                                lastStart = app.Start;
                                lastSubject = app.ToString(SubjectFormat, null);

                                var fontStyle = FontStyle.Regular;

                                if (UseHighlightText && app.Highlight)
                                    fontStyle = FontStyle.Bold;

                                // SetFlagg adds the flag to the style, so a highlighted tentative
                                // entry becomes bold italic.
                                if (app.AppStatus == eAppStatus.Tentative)
                                    fontStyle = (FontStyle) fontStyle.SetFlagg(FontStyle.Italic);

                                if (app.AppStatus == eAppStatus.Free)
                                    fontStyle = (FontStyle) fontStyle.SetFlagg(FontStyle.Strikeout);

                                var ft = new FormatString(ts_DateTime.GetTimes(app, ShowTime) +
                                                          app.ToString(SubjectFormat, null),
                                                          app.Colors.BackColor)
                                             {
                                                 ForeColor = app.Colors.ForeColor,
                                                 Font =
                                                     new System.Drawing.Font("Arial", 6, fontStyle)
                                             };

                                // A non-null Tag marks an evening entry for the alignment check
                                // below.
                                if (app.Start.Hour >= EveningUntil)
                                    ft.Tag = true;

                                text.Add(ft);
                            }
                            else
                            {
                                text[text.Count - 1].Text += "*";
                            }
                        }

                    builder.InsertCell();
                    builder.CellFormat.Borders.Left.LineStyle = LineStyle.None;
                    builder.CellFormat.Borders.Right.LineStyle = LineStyle.Single;
                    if (day != null)
                        builder.CellFormat.Shading.BackgroundPatternColor =
                            day.DayColorsDataArea.BackColor;

                    // With a valuation, the text cell gives up 3 mm to the third cell, so the day
                    // still adds up to 23.3 mm.
                    if (valuation == string.Empty)
                    {
                        builder.CellFormat.Width = ConvertUtil.MillimeterToPoint(20.3*multiplicator);
                    }
                    else
                    {
                        builder.CellFormat.Width = ConvertUtil.MillimeterToPoint(17.3 * multiplicator); // Damit mehr Platz für die Bewertung ist
                    }

                    builder.Font.Size = 6;
                    builder.Font.Color = Color.Black;

                    // Only a day with exactly one entry, and that entry an evening one, is aligned
                    // to the bottom.
                    if (text.Count == 1 && text[0].Tag != null)
                        builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Bottom;
                    else
                        builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Top;

                    for (var k = 0; k < text.Count; k++)
                    {
                        builder.Font.Bold = text[k].Font.Bold;
                        builder.Font.Italic = text[k].Font.Italic;
                        builder.Font.StrikeThrough = text[k].Font.Strikeout;

                        // Each entry gets its own paragraph shading, so several colored
                        // appointments can share one cell.
                        builder.ParagraphFormat.Shading.BackgroundPatternColor = text[k].BackColor.IsEmptyColor()
                                                                                     ? Color.Empty
                                                                                     : text[k].BackColor;
                        builder.Font.Color = text[k].ForeColor.IsEmptyColor() ? Color.Black : text[k].ForeColor;
                        builder.Write(text[k].Text);
                        builder.Font.Color = Color.Black;

                        // Line breaks go only between entries, so the last entry has no trailing
                        // empty line.
                        if (k != text.Count - 1) builder.Write("\n");
                    }

                    // Reset so the font styles of the last entry do not carry into the next cell.
                    builder.Font.Italic = false;
                    builder.Font.StrikeThrough = false;
                    builder.Font.Bold = false;

                    if (valuation != string.Empty)
                    {
                        builder.InsertCell();
                        builder.ParagraphFormat.Shading.BackgroundPatternColor = Color.Empty;
                        builder.CellFormat.Width = ConvertUtil.MillimeterToPoint(3 * multiplicator);
                        builder.Font.Size = 6;
                        builder.Font.Color = Color.Black;
                        // For example, one exemption with valuation "U" that starts at 13:00 on
                        // this day prints "U½".
                        builder.Write(valuation + (roundValuation ? "½" : string.Empty));
                        // Set after writing; it still colors this cell because the cell stays
                        // current until the next InsertCell.
                        if (!paintValuation.IsEmptyColor())
                            builder.CellFormat.Shading.BackgroundPatternColor =
                                paintValuation.GetOpaqueColorIfNotEmpty();
                    }
                }
                builder.EndRow();
            }

            // The footer is added after the table is closed, so it is not placed inside the last
            // row.
            builder.EndTable();
            WordTools.InsertDefaultFooter(builder);

            return doc;
        }

        /// <summary>
        /// Sets the page layout and the default row, cell and font formats before any content is
        /// written.
        /// </summary>
        private static void ConfigureBuilder(DocumentBuilder builder, bool landscape, PaperKind paperKind)
        {
            WordTools.PageSetup(builder.Document, new TsPageMargins{Bottom = 7, Left = 8, Right = 8, Top = 7}, landscape, paperKind);

            ConfigureRowFormat(builder.RowFormat);
            WordTools.ConfigureCellFormat(builder.CellFormat);
            ConfigureFont(builder.Font);
        }

        private static void ConfigureFont(global::Aspose.Words.Font font)
        {
            // Font allgemein einstellen
            font.Color = Color.Black;
            // A narrow font helps the many short entries fit the small cells.
            font.Name = "Arial Narrow";
        }

        private static void ConfigureRowFormat(RowFormat rowFormat)
        {
            // The 5 mm height is a minimum under HeightRule.Auto, so rows grow when a day has many
            // entries.
            rowFormat.Height = ConvertUtil.MillimeterToPoint(5);
            rowFormat.HeightRule = HeightRule.Auto;
        }
    }
}
