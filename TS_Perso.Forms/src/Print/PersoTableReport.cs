/*
 * Base for reports that need no settings. A subclass supplies the name, the column captions and
 * the rows. GetDocument lays these out as a title line and one bordered table on A4, then renders
 * the layout into a C1PrintDocument. The settings methods are empty, and the events keep no
 * handlers, so subscribing has no effect and nothing is raised.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using C1.C1Preview;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Forms.C1DocumentRenderer;

namespace Jalbeno.Perso.Print
{
    /// <summary>A report of the reports view without settings: a title and a table of rows per contract.</summary>
    public abstract class PersoTableReport : IReport
    {
        public event EventHandler SettingChanged { add { } remove { } }

        public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }

        public abstract string Name { get; }

        public bool AllowYearSeasonSelection => true;

        public bool AllowOnlyYearSeasonSelection => false;

        /// <summary>
        /// True only while GetDocument runs; the finally resets it even when building or rendering
        /// throws.
        /// </summary>
        public bool IsBusy { get; private set; }

        public UserControl SettingsControl => null;

        /// <summary>The captions of the columns.</summary>
        protected abstract string[] Columns { get; }

        /// <summary>The rows of the table: the texts of its cells.</summary>
        protected abstract IEnumerable<string[]> GetRows(ReportPeriod period, IList<ts_DataPersContract> contracts);

        public void LoadSettings()
        {
        }

        public void SaveSettings()
        {
        }

        public C1PrintDocument GetDocument(ReportPeriod period, IList<ts_DataPersContract> contracts, string descriptionOfSelection)
        {
            IsBusy = true;
            try
            {
                var document = new TsDocument { PaperKind = PaperKind.A4, PageMargins = new TsPageMargins { Top = 12.5, Bottom = 12.5, Left = 12.5, Right = 12.5 } };
                // The title joins the report name, the period's text and the selection description
                // with single spaces. An empty description leaves a trailing space.
                document.Elements.Add(new TextElement(document, $"{Name} {period} {descriptionOfSelection}"));
                var table = new TableElement(document, Columns.Length) { Format = { Font = ts_evt.DefaultFontTable } };
                table.Format.Border.SetForAll(TsBorder.TsBorderStyle.Single, System.Drawing.Color.Black, 0.1);
                table.Format.HorizontalAlignment = HAlign.Left;
                // The captions go in as the table's first row, so they share its font, borders and
                // alignment.
                AddRow(table, Columns);
                // Rows keep the order GetRows yields; a lazy sequence from a subclass is
                // enumerated here, while IsBusy is true.
                foreach (string[] row in GetRows(period, contracts))
                    AddRow(table, row);
                document.Elements.Add(table);
                var renderDoc = new C1PrintDocument();
                document.RenderDocument(new C1RendererFactory(renderDoc));
                return renderDoc;
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Fills cells by position. A row with fewer texts than there are columns leaves the
        /// remaining cells blank; each row may hold at most Columns.Length texts.
        /// </summary>
        private static void AddRow(TableElement table, string[] texts)
        {
            var row = table.AddNewRow();
            for (int i = 0; i < texts.Length; i++)
                row.Cells[i].Text = texts[i];
        }
    }
}
