/*
 * Gathers performance list report settings from a user control with a department and work-area
 * selector, an activity category tree and a landscape checkbox. The selector is loaded for the
 * Orchester module when the control is built, and GetSettings reads the current selections.
 */
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Orchester.Forms {
    /// <summary>
    /// Control for configuring the <see cref="PerformanceListReportSettings"/>.
    /// </summary>
    public partial class PerformanceListReportSettingsControl : UserControl {
        public PerformanceListReportSettingsControl() {
            InitializeComponent();
            // In design mode the selector is not loaded with data, so only the layout is built.
            if (DesignUtilities.InDesignMode) return;
            departmentAndWorkAreasSelectorControl.LoadData(ts_Module.Orchester);
        }

        /// <summary>
        /// Returns the <see cref="PerformanceListReportSettings"/> defined in the UI.
        /// </summary>
        [NotNull]
        public PerformanceListReportSettings GetSettings() {
            // Each call builds a new settings object from the controls' current state.
            return new PerformanceListReportSettings {
                                                         Department = departmentAndWorkAreasSelectorControl.SelectedDepartment, 
                                                         WorkAreas = departmentAndWorkAreasSelectorControl.CheckedWorkAreas,
                                                         IsInLandscape = chkLandscape.Checked,
                                                         ActivityTypes = ctrlActivityCategoriesTreeView.ActivityTypes
            };
        }
    }
}
