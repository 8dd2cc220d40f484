/*
 * Plain data for the layout editor: the layouts to choose from, the chosen one and an OK command,
 * with no change notifications.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Jalbeno.DataClasses.Dispo.Layout;

namespace Jalbeno.Dispo.Wpf.DashboardPages
{
    public class ReservationRequestDashboardViewSettingsEditorViewModel
    {
        public IEnumerable<ts_DataDispoLayout> AllLayouts { get; set; }
        public ts_DataDispoLayout SelectedLayout { get; set; }
        public ICommand OkCommand { get; set; }
    }
}
