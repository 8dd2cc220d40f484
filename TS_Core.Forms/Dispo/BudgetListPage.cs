using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Budget;

namespace Jalbeno.Dispo.Forms
{
    /// <summary>
    /// The list of budget amounts (period, cost centre, cost type, cost unit, account, amount, blocked,
    /// free) with a tool strip for the hosting view; the selected rows are the current positions.
    /// </summary>
    public class BudgetListPage : UserControl
    {
        private readonly ToolStrip m_headerStrip = new ToolStrip { Dock = DockStyle.Top };
        private readonly DataGridView m_grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AutoGenerateColumns = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect
        };
        private IList<ts_DataBudget> m_budgetList = new List<ts_DataBudget>();

        /// <summary>Raised when the selected rows change.</summary>
        public event EventHandler SelectedBudgetRowChanged;

        public BudgetListPage()
        {
            AddColumn("BudgetPeriod", Jalbeno.Core.Forms.Properties.Resources.BudgetListPage_Period, null);
            AddColumn("CostCenter", Jalbeno.Core.Forms.Properties.Resources.BudgetListPage_CostCenter, null);
            AddColumn("CostType", Jalbeno.Core.Forms.Properties.Resources.BudgetListPage_CostType, null);
            AddColumn("CostUnit", Jalbeno.Core.Forms.Properties.Resources.BudgetListPage_CostUnit, null);
            AddColumn("Compta", Jalbeno.Core.Forms.Properties.Resources.BudgetListPage_Account, null);
            AddColumn("Description", Jalbeno.Core.Forms.Properties.Resources.BudgetListPage_Description, null);
            AddColumn("BudgetValue", Jalbeno.Core.Forms.Properties.Resources.BudgetListPage_Value, "N2");
            AddColumn("BlockedValue", Jalbeno.Core.Forms.Properties.Resources.BudgetListPage_Blocked, "N2");
            AddColumn("UnblockedBudgetValue", Jalbeno.Core.Forms.Properties.Resources.BudgetListPage_Unblocked, "N2");
            Controls.Add(m_grid);
            Controls.Add(m_headerStrip);
            m_grid.SelectionChanged += (sender, e) =>
            {
                if (SelectedBudgetRowChanged != null)
                    SelectedBudgetRowChanged(this, EventArgs.Empty);
            };
        }

        /// <summary>The strip above the list, for the view's buttons.</summary>
        public ToolStrip HeaderStrip
        {
            get { return m_headerStrip; }
        }

        /// <summary>The budget period the view shows first.</summary>
        public ts_DataBudgetPeriod DefaultBudgetPeriod { get; set; }

        /// <summary>The amounts listed.</summary>
        public IList<ts_DataBudget> BudgetList
        {
            get { return m_budgetList; }
            set
            {
                m_budgetList = value ?? new List<ts_DataBudget>();
                m_grid.DataSource = new BindingSource { DataSource = m_budgetList };
            }
        }

        /// <summary>The selected amounts; null when none is selected.</summary>
        public IList<ts_DataBudget> CurrentBudgetPosition
        {
            get
            {
                List<ts_DataBudget> selected = m_grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).OfType<ts_DataBudget>().ToList();
                return selected.Count == 0 ? null : selected;
            }
        }

        /// <summary>The list shows the amounts without editing them: there is nothing to save.</summary>
        public bool Save(out string message)
        {
            message = string.Empty;
            return true;
        }

        private void AddColumn(string property, string caption, string format)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = caption, Name = property };
            if (format != null)
                column.DefaultCellStyle.Format = format;
            m_grid.Columns.Add(column);
        }
    }
}
