/*
 * Code-behind of a dialog that binds to its view model. OK sets DialogResult to true, while Cancel
 * closes without setting it, so ShowDialog reports false.
 */
using System.Windows;

namespace Jalbeno.Dispo.Wpf.DashboardPages
{
    public partial class ReservationRequestDashboardViewSettingsEditor
    {
        public ReservationRequestDashboardViewSettingsEditor(
            ReservationRequestDashboardViewSettingsEditorViewModel viewModel)
        {
            InitializeComponent();

            DataContext = viewModel;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
