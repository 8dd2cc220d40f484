using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Export;

namespace Jalbeno.Core.Forms.Export
{
    /// <summary>
    /// Edits an export profile on the pages its <see cref="DialogController"/> gives (one tab each). OK
    /// lets every page check its input before the controller saves the changes; closing otherwise has
    /// the controller drop them.
    /// </summary>
    public class EditExportProfileDialog : Form
    {
        private readonly object m_profile;
        private readonly TabControl m_tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly List<IExportProfileSettingsPage> m_pages = new List<IExportProfileSettingsPage>();

        public EditExportProfileDialog(object profile)
        {
            m_profile = profile;
            Text = "Export profile";
            ClientSize = new Size(560, 460);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            var btnOk = new Button { Name = "btnOk", Text = "OK" };
            var btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.AddRange(new Control[] { m_tabs, buttons });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            btnOk.Click += (s, e) => Save();
            m_tabs.SelectedIndexChanged += (s, e) =>
            {
                if (m_tabs.SelectedIndex >= 0)
                    m_pages[m_tabs.SelectedIndex].RequestRefresh();
            };
        }

        public IEditExportProfileController DialogController { get; set; }

        /// <summary>The pages of the profile, in their order.</summary>
        public IEnumerable<IExportProfileSettingsPage> Pages
        {
            get { return m_pages; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = DialogController.GetExportName(m_profile) + " (" + DialogController.GetProviderName(m_profile) + ")";
            foreach (IExportProfileSettingsPage page in DialogController.GetAvailablePages(m_profile))
            {
                var control = (Control)page.PageControl;
                control.Dock = DockStyle.Fill;
                var tab = new TabPage(page.Caption);
                tab.Controls.Add(control);
                m_tabs.TabPages.Add(tab);
                m_pages.Add(page);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            var args = new CancelEventArgs();
            foreach (IExportProfileSettingsPage page in m_pages)
                page.OnBeforeClosing(args);
            e.Cancel = args.Cancel;
            if (!e.Cancel && DialogResult != DialogResult.OK)
                DialogController.RejectChanges(m_profile);
            base.OnFormClosing(e);
        }

        private void Save()
        {
            var args = new CancelEventArgs();
            foreach (IExportProfileSettingsPage page in m_pages.TakeWhile(p => !args.Cancel))
                page.OnBeforeSaving(args);
            if (args.Cancel)
                return;
            DialogController.SaveChanges(m_profile);
            DialogResult = DialogResult.OK;
        }
    }
}
