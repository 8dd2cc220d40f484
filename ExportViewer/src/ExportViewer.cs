/*
 * Hosts the ribbon window that lets the user open CSV data from a folder or zip archive, or an XML
 * file, and shows each in its own user control inside one panel. Persisted user settings supply
 * the starting folders and panel options, and every dialog choice, language switch or option
 * change is written back through Tools.SaveUserSettings. The m_isInitializing flag is set in the
 * constructor and cleared in Shown, so the language and option changes made during Load are
 * applied but not saved. Child controls learn about language and CSV panel options through the
 * UICultureChanged and CsvOptionsChanged events.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ClassLibrary.Classes;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using ICSharpCode.SharpZipLib.Zip;
using Kent.Boogaart.KBCsv;
using Jalbeno.Framework;
using Jalbeno.Framework.Csv;

namespace ClassLibrary
{
    public partial class ExportViewer : RibbonForm
    {
        #region member variables

        /// <summary>
        /// Last user control added to the panel, either a CsvUserControl or an XmlUserControl.
        /// </summary>
        private XtraUserControl m_activeUserControl;
        private ExportViewerUserSettings m_userSettings;
        /// <summary>
        /// True from construction until the form is first shown; while it is true, language changes
        /// are not saved and the option check items neither raise events nor save.
        /// </summary>
        private bool m_isInitializing;

        #endregion

        #region events and delegates

        public event UICultureChangedEventHandler UICultureChanged;
        public delegate void UICultureChangedEventHandler(object sender, UICultureChangedEventArgs e);

        /// <summary>
        /// Carries the group panel and find panel check states, in that order.
        /// </summary>
        public event CsvOptionsChangedEventHandler CsvOptionsChanged;
        public delegate void CsvOptionsChangedEventHandler(object sender, CsvOptionsChangedEventArgs e);

        #endregion

        #region construction

        public ExportViewer()
        {
            // Set before InitializeComponent so that any event fired while the designer sets up
            // the ribbon is already treated as initialization.
            m_isInitializing = true;
            InitializeComponent();
        }

        #endregion

        #region properties

        /// <summary>
        /// Must be assigned before the form loads, because Load and the language handlers read and
        /// write it without a null check.
        /// </summary>
        public ExportViewerUserSettings UserSettings
        {
            get { return m_userSettings; }
            set { m_userSettings = value; }
        }

        #endregion

        #region methods

        private void SetLanguageToDefaultSystemLanguage()
        {
            // For example, a German system UI gives "de", which matches the Tag of btnDe; an
            // unlisted language such as "ja" matches nothing and falls through to English.
            string language = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;

            // Each language link points to a BarButtonItem, which is what lets this loop cast
            // every link to BarButtonItemLink.
            foreach (BarButtonItemLink link in barSubItemLanguage.ItemLinks)
            {
                string linkLanguage = link.Item.Tag as string;

                if (linkLanguage == language)
                {
                    // Clicking the item runs btnLanguage_ItemClick, so the status bar and the
                    // thread culture update exactly as they would for a user click.
                    link.Item.PerformClick();
                    return;
                }
            }

            // Fallback to en
            btnEn.PerformClick();
        }

        #endregion

        #region event handlers

        private void ExportViewerDialog_Load(object sender, EventArgs e)
        {
            SetLanguageToDefaultSystemLanguage();

            barCheckItemCsvFindPanel.Checked = m_userSettings.ShowCsvFindPanel;
            barCheckItemCsvGroupPanel.Checked = m_userSettings.ShowCsvGroupPanel;
            WindowState = FormWindowState.Maximized;
        }

        private void btnCsvOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            DialogResult result = DialogResult.None;
            string selectedValue = string.Empty;

            // Both CSV buttons share this handler; the clicked item decides between the folder
            // dialog and the archive dialog.
            if (e.Item.Equals(btnCsvOpenFolder))
            {
                // The last folder is preferred as the start path; if none is stored, the folder
                // that held the last zip file is used instead.
                if (!string.IsNullOrEmpty(m_userSettings.LastCsvDirectory))
                    folderBrowserDialog.SelectedPath = m_userSettings.LastCsvDirectory;
                else if (!string.IsNullOrEmpty(m_userSettings.LastCsvZipFile))
                    folderBrowserDialog.SelectedPath = Path.GetDirectoryName(m_userSettings.LastCsvZipFile);

                result = folderBrowserDialog.ShowDialog(this);
                selectedValue = folderBrowserDialog.SelectedPath;

                // Stored even when the dialog is cancelled, in which case it keeps the path the
                // dialog was opened with.
                m_userSettings.LastCsvDirectory = selectedValue;
            }
            else if (e.Item.Equals(btnCsvOpenArchive))
            {
                if (!string.IsNullOrEmpty(m_userSettings.LastCsvZipFile))
                {
                    openFileDialog.InitialDirectory = Path.GetDirectoryName(m_userSettings.LastCsvZipFile);
                    openFileDialog.FileName = Path.GetFileName(m_userSettings.LastCsvZipFile);
                }
                else if (!string.IsNullOrEmpty(m_userSettings.LastCsvDirectory))
                {
                    openFileDialog.InitialDirectory = m_userSettings.LastCsvDirectory;
                }

                result = openFileDialog.ShowDialog(this);
                selectedValue = openFileDialog.FileName;

                m_userSettings.LastCsvZipFile = selectedValue;
            }

            // Save user settings before any validation
            Tools.SaveUserSettings(m_userSettings);

            if (result != DialogResult.OK)
                return;

            // The control reads the folder or archive when it is created, so invalid data is found
            // before the panel is touched and the current view stays in place.
            CsvUserControl csvUserControl = new CsvUserControl(selectedValue, this);

            // Check for valid data
            if (!csvUserControl.HasValidData)
            {
                XtraMessageBox.Show(Properties.Resources.ExportViewer_NoValidDataFound);
                return;
            }

            // Disposing the old CSV control removes it from the panel, so the panel holds at most
            // one CSV control and one XML control at a time.
            int? index = CheckCollectionForType(panelUserControl.Controls, typeof(CsvUserControl));

            if (index != null)
                panelUserControl.Controls[(int)index].Dispose();

            panelUserControl.Controls.Add(csvUserControl);
            // Passes the current check states to the newly added control.
            CsvOptionsChanged(this, new CsvOptionsChangedEventArgs(barCheckItemCsvGroupPanel.Checked, barCheckItemCsvFindPanel.Checked));

            m_activeUserControl = csvUserControl;
        }

        private void btnXmlOpenFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            string xmlFilePath;
            // The path is copied out inside the using block so that it is still available after
            // the dialog is disposed.
            using (OpenFileDialog xmlFileDialog = new OpenFileDialog { Filter = "XML (*.xml)|*.xml" })
            {
                if (xmlFileDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                xmlFilePath = xmlFileDialog.FileName;
            }

            XmlUserControl xmlUserControl = new XmlUserControl(xmlFilePath, this);

            int? index = CheckCollectionForType(panelUserControl.Controls, typeof(XmlUserControl));

            if (index != null)
                panelUserControl.Controls[(int)index].Dispose();

            panelUserControl.Controls.Add(xmlUserControl);
            m_activeUserControl = xmlUserControl;
        }

        /// <summary>
        /// Matches the exact runtime type only, not subclasses, and returns the first hit. For
        /// example, with the controls [XmlUserControl, CsvUserControl], a search for CsvUserControl
        /// returns 1, and an empty collection returns null.
        /// </summary>
        private int? CheckCollectionForType(IEnumerable collection, Type t)
        {
            int index = 0;

            foreach (Object o in collection)
            {
                if (o.GetType() == t)
                    return index;

                index++;
            }

            return null;
        }

        private void btnLanguage_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The Tag has to be copied before ChangeLanguage runs, because ChangeLanguage builds
            // the culture from barSubItemLanguage.Tag.
            barSubItemLanguage.Caption = e.Item.Caption;
            barSubItemLanguage.ImageIndex = e.Item.ImageIndex;
            barSubItemLanguage.Tag = e.Item.Tag;

            ChangeLanguage();

            if (m_isInitializing) return;

            Tools.SaveUserSettings(m_userSettings);
        }

        private void ChangeLanguage()
        {
            // Only the UI culture changes; number and date formatting keep the thread's
            // CurrentCulture.
            CultureInfo ci = new CultureInfo(barSubItemLanguage.Tag.ToString());

            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
            m_userSettings.UICulture = ci.TwoLetterISOLanguageName;

            // Raise event
            if (UICultureChanged != null)
                UICultureChanged(this, new UICultureChangedEventArgs(ci));
        }

        private void barCsvCheckItem_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Load sets Checked from the saved settings, and this early return keeps that from
            // raising events or writing the same values back.
            if (m_isInitializing) return;

            // Raise event
            if (CsvOptionsChanged != null)
                CsvOptionsChanged(this, new CsvOptionsChangedEventArgs(barCheckItemCsvGroupPanel.Checked, barCheckItemCsvFindPanel.Checked));

            m_userSettings.ShowCsvGroupPanel = barCheckItemCsvGroupPanel.Checked;
            m_userSettings.ShowCsvFindPanel = barCheckItemCsvFindPanel.Checked;

            Tools.SaveUserSettings(m_userSettings);
        }

        private void ExportViewerDialog_Shown(object sender, EventArgs e)
        {
            // From here on, language switches and CSV option changes are persisted.
            m_isInitializing = false;
        }

        private void btnInfo_ItemClick(object sender, ItemClickEventArgs e)
        {
            AboutDialog dialog = new AboutDialog();
            dialog.ShowDialog(this);
        }

        private void btnExitApplication_ItemClick(object sender, ItemClickEventArgs e)
        {
            Application.Exit();
        }

        #endregion
    }
}
