/*
 * Shows a designer-built group box with one label and one text box, without bindings.
 */
using System.Windows.Forms;

namespace Jalbeno.Budget.Forms.BudgetSettings
{
    /// <summary>
    /// BudgetSettings-Field Settings
    /// </summary>
    public partial class ctrlBugetSettingsSettings : UserControl
    {
        public ctrlBugetSettingsSettings()
        {
            InitializeComponent();
        }
    }
}
