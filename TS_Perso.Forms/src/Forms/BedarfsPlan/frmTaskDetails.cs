/*
 * A dialog that lists the persons cast for one technical task and lets the user remove a casting.
 * The task and the BedarfsPlanManager are fixed in the constructor. The list is rebuilt from the
 * manager when the form loads and again after each deletion. HasChanged tells the caller
 * afterwards whether any deletion took place.
 */
namespace Jalbeno.Perso.Forms.BedarfsPlan
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Drawing;
    using Jalbeno.Core;
    using Jalbeno.Core.Forms;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.Framework;
    using Jalbeno.Framework.Forms;
    using Jalbeno.Perso.Forms.BedarfsPlan.DradaNix;

    public partial class frmTaskDetails : Form
    {
        #region Felder

        ts_DataAuffTechAufgabe m_task;
        BedarfsPlanManager m_manager;

        /// <summary>
        /// Ob etwas geändert wurde, z.B. eine Besetzung gelöscht
        /// </summary>
        bool m_changes;

        #endregion // Felder

        #region Eigenschaften

        public bool HasChanged
        {
            get { return m_changes; }
        }

        #endregion // Eigenschaften

        #region Konstruktion

        public frmTaskDetails( ts_DataAuffTechAufgabe task, BedarfsPlanManager manager )
        {
            InitializeComponent();
            this.tsbtnDelete.Image = ImageResources.Delete;
            m_task = task;
            m_manager = manager;
        }

        #endregion // Konstruktion

        #region Ereignisbehandlung

        void tsbtnDelete_Click( object sender, EventArgs e )
        {
            // Without a selected row the click does nothing. MultiSelect is off, so at most one
            // item can be selected.
            if (lstPersons.SelectedItems.Count == 0) {
                return;
            }

            // The Tag holds the casting object that RefreshList attached to the row.
            ts_DataBesetzungData data = (ts_DataBesetzungData) lstPersons.SelectedItems[0].Tag;
            m_manager.DeleteCast( data );
            // Once set, this flag stays true for the lifetime of the dialog.
            m_changes = true;
            RefreshList();
        }

        private void frmTaskDetails_Load( object sender, EventArgs e )
        {
            RefreshList();
        }

        #endregion // Ereignisbehandlung

        #region Methoden

        void RefreshList()
        {
            // Castings flagged IsDeleted are skipped, so a deleted casting drops out of the
            // rebuilt list.
            IEnumerable<ts_DataBesetzungData> qry = m_manager.GetCastByTask( m_task ).Where( t => !t.IsDeleted );
            lstPersons.SuspendLayout();
            // The list is cleared and filled again from scratch, and each item keeps its casting
            // in Tag.
            lstPersons.Items.Clear();
            foreach (ts_DataBesetzungData cast in qry) {
                ListViewItem item = lstPersons.Items.Add( cast.Person.Fullname );
                item.Tag = cast;
            }
            lstPersons.ResumeLayout();
        }

        #endregion // Methoden
    }
}
