/*
 * Hosts the application's menu, toolbar and main region and ties the form's lifetime to the shell.
 * The constructor registers the work area as the main region. IMainWindow.Show fills the menus and
 * runs the message loop on this form. IMainWindow.Close tells OnFormClosed whether the shell asked
 * for the close; any other close makes the shell exit the application.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Jalbeno.CompositeExtensions.Regions;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;

namespace Jalbeno.Core.Forms
{
    /// <summary>
    /// The main window: the main menu (actions under "mainmenu"), the main toolbar (actions under
    /// "maintoolbar") and the working area, the region in which views open.
    /// </summary>
    public class MainForm : Form, IMainWindow
    {
        private readonly IToolbarFactory m_toolbarFactory;
        private readonly MenuStrip m_mainMenu = new MenuStrip { Name = "mainmenu" };
        private readonly ToolStrip m_mainToolbar = new ToolStrip { Name = "maintoolbar", LayoutStyle = ToolStripLayoutStyle.Flow };
        private readonly Panel m_workArea = new Panel { Name = RegionManager.MainRegion, Dock = DockStyle.Fill };
        /// <summary>
        /// Set once a close was not cancelled, so repeated closes from the shell report success.
        /// </summary>
        private bool m_closing;
        /// <summary>
        /// True only while a close that the shell asked for is under way or has finished.
        /// </summary>
        private bool m_closedByShell;

        public MainForm(IToolbarFactory toolbarFactory, IRegionManager regionManager)
        {
            m_toolbarFactory = toolbarFactory;

            Text = "Jalbeno";
            Size = new Size(1024, 720);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(m_workArea);
            Controls.Add(m_mainToolbar);
            Controls.Add(m_mainMenu);
            MainMenuStrip = m_mainMenu;

            regionManager.RegisterRegion(RegionManager.MainRegion, m_workArea);
        }

        public event EventHandler WindowShown;

        void IMainWindow.Show()
        {
            if (Visible)
            {
                // When the form is already shown, it is only brought to the front and the menus
                // are not built again.
                Activate();
                return;
            }

            InitializeForm();
            // Blocks until the form closes.
            Application.Run(this);
        }

        bool IMainWindow.Close()
        {
            if (IsDisposed || m_closing)
            {
                return true;
            }
            m_closedByShell = true;
            Close();
            // A cancelled close leaves the form visible, so the flag drops back and a later close
            // by the user again exits the application.
            m_closedByShell = IsDisposed || !Visible;
            return m_closedByShell;
        }

        public void InitializeForm()
        {
            m_mainMenu.Items.AddRange(m_toolbarFactory.CreateMenuItems("mainmenu"));
            m_mainToolbar.Items.AddRange(m_toolbarFactory.CreateToolbarItems("maintoolbar"));
            // An empty toolbar is hidden.
            m_mainToolbar.Visible = m_mainToolbar.Items.Count > 0;
        }

        public void ResetForm()
        {
            // Clears what InitializeForm added, so the pair can rebuild the menus.
            m_mainMenu.Items.Clear();
            m_mainToolbar.Items.Clear();
            while (m_workArea.Controls.Count > 0)
            {
                // Disposing a control takes it out of the work area, so index 0 is always the next
                // one and the loop ends.
                m_workArea.Controls[0].Dispose();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (WindowShown != null)
            {
                WindowShown(this, EventArgs.Empty);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Read after the base has raised FormClosing, so it reflects every handler's cancel.
            m_closing = !e.Cancel;
        }

        /// <summary>Closing the window other than through the shell (its close box) ends the application.</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (!m_closedByShell)
            {
                Dependency.Resolve<IShell>().ExitApplication();
            }
        }
    }
}
