/*
 * Builds an A4 document from a budget model: a bold heading naming production, cost center and
 * period, then a two-column table of descriptions and amounts in a fixed row order. The report
 * computes nothing itself; every amount comes from the model.
 */
using System.Collections.Generic;
using System.Drawing;
using Jalbeno.Contract.Budget;
using Jalbeno.Core;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Enums;

namespace Jalbeno.Contract.Reports
{
    /// <summary>
    /// Prints the budget of a production on a cost center in a budget period: the contracts that use it
    /// (confirmed, requested and fictive ones apart), the contract being checked, and what remains.
    /// </summary>
    public class ContractBudgetReport : TSDocumentReportBase
    {
        private readonly BudgetModel m_model;

        public ContractBudgetReport(BudgetModel model)
        {
            // A null model is rejected at construction, so CreateDocument can use it without
            // checks.
            Requires.NotNull(model, "model");
            m_model = model;
        }

        public override string Caption
        {
            get { return Core.Properties.Resources.ContractBudgetReport_Caption; }
        }

        public override bool LoadReportWhenDisplayed
        {
            get { return true; }
        }

        protected override TsDocument CreateDocument()
        {
            var doc = new TsDocument { PaperKind = System.Drawing.Printing.PaperKind.A4 };
            Core.InversionOfControl.Dependency.Resolve<IDocumentBuilder>().SetFooterDefault(doc);
            doc.Elements.Add(new TextElement(doc, string.Format("Budget {0} - {1} - {2}", m_model.Production.Originaltitel, m_model.CostCenter, m_model.BudgetPeriod))
                             { Format = { Font = new Font(ts_evt.DefaultFont, FontStyle.Bold) } });

            var table = new TableElement(doc, 2, 1) { Format = { Font = ts_evt.DefaultFontTable } };
            // The text column takes two thirds of the paper width and the amount column a quarter:
            // for a width of 180 that is 120 and 45.
            table.Cols[0].ColWidth = doc.GetPaperWith() * 2 / 3d;
            table.Cols[1].ColWidth = doc.GetPaperWith() / 4d;
            table.Rows[0].Cells[0].Text = "Budget";
            table.Rows[0].Cells[1].Text = m_model.Budget.ToString("N2");
            // Rows follow the header row in this order: the confirmed contracts, a Total row, the
            // requested ones, the fictive ones, the contract being checked if any, and last the
            // available amount.
            AddItems(table, m_model.Items);
            AddRow(table, "Total", m_model.TotalItems);
            AddItems(table, m_model.RequestedItems);
            AddItems(table, m_model.FictivItems);
            if (m_model.NewContract != null)
                AddItems(table, new[] { m_model.NewContract });
            AddRow(table, "Available", m_model.AvailableBudget);
            doc.Elements.Add(table);
            return doc;
        }

        private static void AddItems(TableElement table, IEnumerable<BudgetContract> items)
        {
            foreach (BudgetContract item in items)
                AddRow(table, item.Description, item.Value);
        }

        /// <summary>
        /// Amounts use N2, grouped with two decimals in the current culture (1234.5 gives 1,234.50
        /// in English), and are right-aligned; the header amount is formatted the same way but
        /// keeps the default alignment.
        /// </summary>
        private static void AddRow(TableElement table, string text, double value)
        {
            var row = table.AddNewRow();
            row.Cells[0].Text = text;
            row.Cells[1].Text = value.ToString("N2");
            row.Cells[1].Format.HorizontalAlignment = HAlign.Right;
        }
    }
}
