/*
 * A checked list box presents IFormulaSelection objects, each shown through its ToString.
 * Assigning FormulaSelections clears the list and adds each object, ticked according to its
 * Checked flag. Reading it writes the current tick state back into those same objects and returns
 * them in list order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Perso.EinsatzPlan.Summe;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    [ToolboxItem(false)]
    public partial class ctrlSumCheckList : UserControl
    {
        private class SumItem
        {
            public SumItem(Jalbeno.DataClasses.Perso.eSum sum, string displayName)
            {
                Sum = sum;
                DisplayName = displayName;
            }

            public Jalbeno.DataClasses.Perso.eSum Sum { get; private set; }
            public string DisplayName { get; set; }

            public override string ToString()
            {
                return DisplayName;
            }
        }

        public IEnumerable<IFormulaSelection> FormulaSelections
        {
            get
            {
                var formulaSelections = new List<IFormulaSelection>();

                foreach (var item in chklbSums.Items)
                {
                    var formSel = item as IFormulaSelection;

                    // The getter changes the objects themselves, so the instances passed to the
                    // setter see the user's ticks as well.
                    formSel.Checked = chklbSums.CheckedItems.Contains(formSel);

                    formulaSelections.Add(formSel);
                }

                return formulaSelections;

            }
            set
            {
                chklbSums.Items.Clear();

                foreach (var formSel in value)
                {
                    // The object itself is the item, which lets the getter return the original
                    // instances rather than copies.
                    chklbSums.Items.Add(formSel , formSel.Checked);
                }
            }

        }
        
        public DienstplanManager DienstplanManager { get; set; }

        public ctrlSumCheckList()
        {
            InitializeComponent();
        }

    }
}
