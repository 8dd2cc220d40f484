/*
 * The constructor loads the stored options through the settings service it resolves, and
 * OnFormClosing writes them back through the same service, but only when the dialog closes with
 * OK.
 */
using System.Windows.Forms;
using Jalbeno.Core.Dashboard;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.Core.Wpf.Properties;

namespace Jalbeno.Core.Wpf.Dashboard
{
    /// <summary>
    /// The start page options of the logged-in user in a StartPageOptionsControl; OK stores them.
    /// </summary>
    public class StartPageOptionsDialog : Form
    {
        private readonly ISettingsService m_settingsService;
        private readonly StartPageOptionsControl m_optionsControl;

        public StartPageOptionsDialog()
        {
            m_settingsService = Dependency.Resolve<ISettingsService>();
            m_optionsControl = new StartPageOptionsControl { Dock = DockStyle.Fill };
            Button btnOk = new Button { Text = Resources.StartPageOptionsDialog_Ok, DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = Resources.StartPageOptionsDialog_Cancel, DialogResult = DialogResult.Cancel };
            // With right-to-left flow the first button added sits rightmost, so Cancel appears to
            // the right of OK.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            // The filling control is added before the bottom panel; WinForms docks the later-added
            // panel first, so the options take only the space above the buttons.
            Controls.Add(m_optionsControl);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Text = Resources.StartPageOptionsDialog_Caption;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 360);
            m_optionsControl.Options = StartPageHelper.LoadStartPageOptions(m_settingsService);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing by Cancel, Escape or the close box stores nothing.
            if (DialogResult == DialogResult.OK)
            {
                StartPageHelper.SaveStartPageOptions(m_settingsService, m_optionsControl.Options);
            }
            base.OnFormClosing(e);
        }
    }
}
