/*
 * Edits one personal note object through data binding. Assigning PersonalNotiz points the binding
 * source at the note, fills the note-type combo from the basic-data cache and writes the creation
 * and modification details into the status bar. The close menu item pushes the focused control's
 * pending value, saves and closes. FormClosing pushes that value again and, if the note is
 * modified, asks whether to save; a failed save keeps the form open.
 */
using System;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Forms
{
    public partial class frmPersNotiz : Form
    {
        readonly IMessageService m_messageService;

        private ts_DataPersNotiz NotizObject;

        public frmPersNotiz()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the binding source and controls it binds
            // are created there.
            initControl();

            // In design mode the constructor stops here, so m_messageService stays null.
            if (DesignUtilities.InDesignMode)
                return;

            m_messageService = Dependency.Resolve<IMessageService>(null);
        }

        public ts_DataPersNotiz PersonalNotiz
        {
            get { return NotizObject; }
            set
            {
                NotizObject = value;
                if (NotizObject != null)
                {
                    // The text box and combo bindings from initControl now read from and write to
                    // this note.
                    bs_PersNotiz.DataSource = value;

                    // The combo's item list is reloaded on every assignment of a non-null note.
                    cboNotizTyp.DataSource = ts_evt.BasicCache.GetData_C<ts_DataNotizTyp_C>(ts_BasicData.ts_NotizTyp);
                    cboNotizTyp.DisplayMember = "Name";
                    cboNotizTyp.ColumnNames = "Name";
                    cboNotizTyp.ColumnWidths = "120";

                    tsslUserModified.Text = string.Format(frmPersNotiz_SR.LastModifiedBy_Format, NotizObject.UserNameModified);
                    tsslLastModified.Text = string.Format(frmPersNotiz_SR.LastModifiedOn_Format, NotizObject.LastModified);
                    tsslUserCreate.Text = string.Format(frmPersNotiz_SR.CreatedBy_Format, NotizObject.UserNameCreate);
                    tsslLastCreate.Text = string.Format(frmPersNotiz_SR.CreatedOn_Format, NotizObject.CreateAt);
                }
                else
                    bs_PersNotiz.DataSource = null;
            }
        }

        public void RejectChanges()
        {
            if (NotizObject != null)
            {
                NotizObject.RejectChanges();
                bs_PersNotiz.ResetBindings(false);
            }
        }

        public void Save()
        {
            TrySave();
        }

        /// <summary>
        /// Returns true when there is no note, so a caller treats 'nothing to save' as success.
        /// </summary>
        private bool TrySave()
        {
            if (NotizObject == null)
                return true;

            string message;
            if (!NotizObject.Save(out message))
            {
                m_messageService.ShowError(message);
                return false;
            }
            return true;
        }

        public ts_DataClass tsDataObject
        {
            get { return NotizObject; }
        }

        private void initControl()
        {
            // A type as data source gives the binding source its property list, so the bindings
            // below can be created before any note exists.
            bs_PersNotiz.DataSource = typeof(ts_DataPersNotiz);
            txtBetreff.DataBindings.Add("Text", bs_PersNotiz, "Inhalt");
            txtText.DataBindings.Add("Text", bs_PersNotiz, "Notizen");
            txtSerienbrief.DataBindings.Add("Text", bs_PersNotiz, "SerienbriefID");
            cboNotizTyp.DataBindings.Add("SelectedItem", bs_PersNotiz, "NoteType");
        }

        private void mnuClose_Click(object sender, EventArgs e)
        {
            WriteBinding();
            Save();
            Close();
        }

        private void WriteBinding()
        {
            // Only the first binding of the focused control is written; bindings on other controls
            // are not written here.
            if (ActiveControl.DataBindings.Count > 0)
            {
                var tmpBinding = ActiveControl.DataBindings[0];
                tmpBinding.WriteValue();
            }
        }

        private void frmPersNotiz_KeyDown(object sender, KeyEventArgs e)
        {
            var key = e.KeyData;
            if (key != Keys.Escape)
                return;

            RejectChanges();
        }

        private void frmPersNotiz_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (PersonalNotiz == null)
                return;

            // Pushing the focused value first lets an edit still in the box count for IsModified.
            WriteBinding();
            if (PersonalNotiz.IsModified)
            {
                var result = m_messageService.AskYesNoQuestion(frmPersNotiz_SR.SaveChangesQuestion);
                if (result == MessageServiceResult.Yes)
                    e.Cancel = !TrySave();
                else
                {
                    // Answering No discards the note's changes before the form closes.
                    PersonalNotiz.RejectChanges();
                }
            }
        }
    }
}
