/*
 * Builds a printable A4 budget overview from a list of BudgetModel entries. The entries are
 * grouped by production, and each group gets a title line and a four-column table with cost
 * center, budget, total items and available budget. A two-column header table comes first and an
 * empty line comes last. The document is built fresh on each CreateDocument call from the list
 * passed to the constructor, and LoadReportWhenDisplayed asks for it to be loaded when shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalbeno.Contract.Budget;
using Jalbeno.Core;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Enums;

namespace Jalbeno.Contract.Reports
{
    public class ContractBudgetOverviewReport : TSDocumentReportBase
    {
        /// <summary>
        /// This holds the caller's list by reference, so any change made to it before
        /// CreateDocument runs appears in the report.
        /// </summary>
        private readonly IList<BudgetModel> m_contractCosts;

        public ContractBudgetOverviewReport([NotNull]IList<BudgetModel> contractCosts)
        {
            Requires.NotNull(contractCosts, "contractCosts");
            m_contractCosts = contractCosts;
        }

        public override string Caption
        {
            get
            {
                return Core.Properties.Resources.ContractBudgetReport_Caption;
            }
        }

        public override bool LoadReportWhenDisplayed
        {
            get
            {
                return true;
            }
        }

        protected override TsDocument CreateDocument()
        {
            TsDocument doc = new TsDocument {PaperKind = System.Drawing.Printing.PaperKind.A4};
            // The builder is resolved from the IoC container on every call and is used here only
            // to apply the default footer.
            var documentBuilder = Core.InversionOfControl.Dependency.Resolve<IDocumentBuilder>();
            Font boldFont = new Font(ts_evt.DefaultFont, FontStyle.Bold);
            Font boldTableFont = new Font(ts_evt.DefaultFontTable, FontStyle.Bold);
            var redBoldTableFormat = new TsFormat {Font = ts_evt.DefaultFontTable, ForeColor = Color.Red, HorizontalAlignment = HAlign.Center};
            var defaultBoldTableFormat = new TsFormat {Font = ts_evt.DefaultFontTable, HorizontalAlignment = HAlign.Center};
            documentBuilder.SetFooterDefault(doc);

            // This is the header table, with two columns of half the paper width each and one row;
            // only the left cell gets text.
            TableElement table = new TableElement(doc, 2, 1);
            table.Cols[0].ColWidth = doc.GetPaperWith() / 2d;
            table.Cols[1].ColWidth = doc.GetPaperWith() / 2d;
            table.Format.Font = boldFont;
            table.Rows[0].Cells[0].Text = "Budget";
            table.Rows[0].Cells[1].Format.HorizontalAlignment = HAlign.Center;
            doc.Elements.Add(table);

            // GroupBy keeps productions in the order they first appear, and it keeps entries
            // within a group in input order.
            foreach (var group in m_contractCosts.GroupBy(n => n.Production))
            {
                doc.Elements.Add(new TextElement(doc, group.Key.Titel));
                // The constructor gives four columns and one row, and AddNewRow appends one row
                // per cost center after it.
                TableElement groupTable = new TableElement(doc, 4, 1) {Format = {Font = ts_evt.DefaultFontTable}};
                groupTable.Cols[0].ColWidth = doc.GetPaperWith() / 2d;
                // The first column takes half the paper width, and the other three split the rest
                // equally; for example, a width of 600 gives 300, then 100 each.
                groupTable.Cols[1].ColWidth = groupTable.Cols[0].ColWidth / 3d;
                groupTable.Cols[2].ColWidth = groupTable.Cols[0].ColWidth / 3d;
                groupTable.Cols[3].ColWidth = groupTable.Cols[0].ColWidth / 3d;
                foreach (var costCenter in group)
                {
                    var row = groupTable.AddNewRow();
                    row.Cells[0].Text = costCenter.CostCenter.Description;
                    // N2 uses the current culture with group separators and two decimals; for
                    // example, 12345.6 becomes "12,345.60" in en-US.
                    row.Cells[1].Text = costCenter.Budget.ToString("N2");
                    row.Cells[2].Text = costCenter.TotalItems.ToString("N2");
                    row.Cells[3].Text = costCenter.AvailableBudget.ToString("N2");
                }
                doc.Elements.Add(groupTable);
            }
            // A closing line break comes after the last group table.
            doc.Elements.Add(new TextElement(doc, Environment.NewLine));
            return doc;
        }

    }
}
