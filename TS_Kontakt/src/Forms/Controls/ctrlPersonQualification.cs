/*
 * Shows a person's qualifications in an editable data grid tab, with a lookup of the cached
 * qualifications and columns for description, date, note and priority. The grid's columns and data
 * access object are set up once in the constructor. Setting Person loads that person's
 * qualifications and switches adding, editing and deleting on or off by the person's write
 * permission. New grid rows get the current person assigned, and Save asks the grid to save its
 * pending data. A delete is cancelled with a warning while contract qualifications still reference
 * the qualification.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Kontakt.Forms2;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Forms.Controls
{
    /// <summary>
    /// Shows the person qualifications.
    /// </summary>
    public partial class ctrlPersonQualification : UserControl, IPersonTabControl
    {
        private ts_DataPersonal m_person;
        /// <summary>
        /// Resolved on first use, so the dependency container is only asked when a delete is
        /// blocked.
        /// </summary>
        private readonly Lazy<IMessageService> m_messageService;

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public ctrlPersonQualification()
        {
            InitializeComponent();

            // In design mode the message service and grid setup are skipped, leaving
            // m_messageService null.
            if (DesignUtilities.InDesignMode)
                return;

            m_messageService = new Lazy<IMessageService>(() => Dependency.Resolve<IMessageService>());

            InitializeQualificationsGrid();
        }

        /// <summary>
        /// Initializes the grid.
        /// </summary>
        private void InitializeQualificationsGrid()
        {
            // Everything starts locked, overriding the designer's AllowDelete; the real rights are
            // set per person in InitializeQualificationsGridData.
            g.ExtendLastColumn = false;
            g.AllowAddNew = false;
            g.AllowDelete = false;
            g.AllowEditing = false;

            g.DALObject = new ts_DataQualification_Person_C(ts_evt.aktConnection, -1);

            // Cursor, smart save, default cancel dialog and menu are turned on here, though the
            // designer set them off.
            g.EnableCursor = true;
            g.EnableSmartSave = true;
            g.EnableDefaultCancelDialog = true;
            g.IsMenuVisible = true;

            // The lookup source is the cached qualifications ordered by name, read once at
            // construction, so qualifications added to the cache later don't show until the
            // control is recreated; null isn't allowed, so each row must reference a
            // qualification.
            g.Columns.Add(new LookupGridColumn("Qualification", frmPersDetail_SR.Column_QualificationName_Caption, typeof(ts_DataQualification), 120, new GridColumnLookupConfiguration { DisplayMember = "Name", ColumnNames = "Name", ColumnWidths = "200", AllowNull = false, AutoComplete = true, DataSource = ts_evt.BasicCache.GetData_C<ts_DataQualification_C>(ts_BasicData.Qualifications).OrderBy(q => q.Name).ToList() }));
            g.Columns.Add(new GridColumn("Description", frmPersDetail_SR.Column_QualificationDescription_Caption, typeof(string)) { Width = 250 });
            g.Columns.Add(new GridColumn("DateOfQualification", frmPersDetail_SR.Column_QualificationDate_Caption, typeof(DateTime?)) { Width = 100 });
            g.Columns.Add(new GridColumn("Note", frmPersDetail_SR.Column_QualificationNote_Caption, typeof(string)) { Width = 300 });
            g.Columns.Add(new GridColumn("Priority", Resources.ctrlPersonQualification_PriorityCaption, typeof(int)) { Width = 100 });

            g.AddingNew += dcgQualifications_AddingNew;
        }

        private void InitializeQualificationsGridData()
        {
            // Without a person the grid is emptied and the control disabled.
            if (m_person == null)
            {
                Enabled = false;
                g.DataSource = null;

                return;
            }

            Enabled = true;

            // Set write permissions to grid.
            bool hasWritePermission = ts_DataQualification_Person_C.HasWritePermission(m_person);

            // All three grid rights follow the single write-permission check for this person.
            if (!hasWritePermission)
            {
                g.AllowAddNew = false;
                g.AllowEditing = false;
                g.AllowDelete = false;
            }
            else
            {
                g.AllowAddNew = true;
                g.AllowEditing = true;
                g.AllowDelete = true;
            }

            // ToList hands the grid a separate list, so changes to its contents don't alter the
            // Qualifications collection itself.
            g.DataSource = m_person.Qualifications.ToList();
        }

        #region Qualification grid event handler

        /// <summary>
        /// Links each new row to the current person, so the saved row belongs to the person shown.
        /// </summary>
        private void dcgQualifications_AddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
        {
            ((ts_DataQualification_Person)e.NewObject).Person = m_person;
        }

        #endregion

        #region ctrlPersonQualification event handler

        private void ctrlPersonQualification_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The help topic is the control's Name plus .htm inside the fixed help file.
            Help.ShowHelp(this, "jalbeno.chm", Name + ".htm");
        }

        #endregion

        #region IPersonControl Members

        /// <summary>
        /// Returns/Sets the actual person.
        /// </summary>
        public ts_DataPersonal Person
        {
            get
            {
                return m_person;
            }
            set
            {
                m_person = value;
                InitializeQualificationsGridData();
            }
        }

        /// <summary>
        /// Saves all the data into the database.
        /// </summary>
        public void Save()
        {
            // Only pending grid data is saved; RejectChanges below leaves the grid untouched.
            g.TrySaveUnsavedData();
        }

        /// <summary>
        /// Rejects the changes.
        /// </summary>
        public void RejectChanges()
        {
        }

        /// <summary>
        /// Returns/Sets the parent container of this control.
        /// </summary>
        public IPersonControl ParentContainer { get; set; }

        #endregion

        #region IPersonTabControl Members

        public string Caption { get { return ctrlPersonQualification_SR.Control_Caption; } }

        /// <summary>
        /// Sort position 5 among the person tabs.
        /// </summary>
        public int Sort { get { return 5; } }

        /// <summary>
        /// The tab is always readable; write rights are handled in
        /// InitializeQualificationsGridData.
        /// </summary>
        public bool HasReadPermission { get { return true; } }

        public System.Drawing.Image Image { get { return null; } }

        #endregion

        #region Before delete event handler
        private void g_BeforeSelectedDataDelete(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var q = g.Current as ts_DataQualification_Person;

            // Counts contracts linked to the selected person qualification; any count above zero
            // blocks the delete.
            var contractCount = new ts_DataContract_Qualification_Person_C(ts_evt.aktConnection, q).Count;

            if (contractCount <= 0)
                return;

            m_messageService.Value.ShowWarning(Resources.ctrlPersonQualification_BeforeSelectedDataDelete_ContractAddictedMessage);

            // Cancelling the event keeps the row, so deletion goes on only when no contract refers
            // to it.
            e.Cancel = true;
        }
        #endregion
    }
}
