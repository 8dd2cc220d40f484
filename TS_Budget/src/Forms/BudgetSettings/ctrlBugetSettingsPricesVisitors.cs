/*
 * Binds six text boxes and one date picker to a ReportSettings object through the bsSettings
 * binding source. Callers hand the object in through the ReportSettings property, which makes it
 * the binding source's DataSource. The bindings then fill the controls, and edits flow back into
 * the object when a control is validated.
 */
using System.Windows.Forms;

namespace Jalbeno.Budget.Forms.BudgetSettings
{
    /// <summary>
    /// Budget-Settings uc for Visitors/Prices
    /// </summary>
    public partial class ctrlBugetSettingsPricesVisitors : UserControl
    {
        public ctrlBugetSettingsPricesVisitors()
        {
            InitializeComponent();

            //Databindings
            this.tbAveragePriceForNoEntry.DataBindings.Add("Text", this.bsSettings, "AveragePriceForNoEntry", true, DataSourceUpdateMode.OnValidation, null, "N2");
            // Formatting is on, so the bound number shows with "N2": two decimals in the current
            // culture (12.5 appears as "12.50" or "12,50"). OnValidation writes the value back
            // only when the box validates, usually when it loses focus.
            this.tbAverageOldSeasons.DataBindings.Add("Text", this.bsSettings, "AverageOldSeasons", true, DataSourceUpdateMode.OnValidation, null, "N2");
            this.tbCapacityOffsetMatinee.DataBindings.Add("Text", this.bsSettings, "CapacityOffsetMatinee", true, DataSourceUpdateMode.OnValidation, null, "N2");
            this.tbCapacityOffsetPriceGroupe.DataBindings.Add("Text", this.bsSettings, "CapacityOffsetPriceGroup", true, DataSourceUpdateMode.OnValidation, null, "N2");
            this.tbCapacityOffsetSubPerfomance.DataBindings.Add("Text", this.bsSettings, "CapacityOffsetSubPerfomance", true, DataSourceUpdateMode.OnValidation, null, "N2");
            this.tbGuestplayIncome.DataBindings.Add("Text", this.bsSettings, "GuestplayIncome", true, DataSourceUpdateMode.OnValidation, null, "N2");
            // The date picker uses the short overload, so no format string is applied and the
            // picker's own custom format governs the display.
            this.dtpMatineeTill.DataBindings.Add("Value", this.bsSettings, "MatineeTill");

        }

        /// <summary>
        /// The getter casts the binding source's DataSource. The setter assigns the value as the
        /// binding source's DataSource.
        /// </summary>
        public ReportSettings ReportSettings
        {
            // Before the setter is first used, the DataSource is null, so the getter returns null.
            get { return (ReportSettings)this.bsSettings.DataSource; }
            set { this.bsSettings.DataSource = value; }
        }
    }
}
