/*
 * A tool window that shows the repertoire qualification entries of one person for one piece in a
 * grid. Assigning Stueck or Person rebuilds the caption. Assigning Qualifikationen first saves
 * pending edits of the previous list and then binds the new list to the grid, and closing the
 * window saves again. The grid starts read-only, and AllowEditing switches deleting, editing and
 * smart saving together. Two columns are computed from each row's BesetzungStd, one is a lookup on
 * RepArt filled from the basic data cache, and one is free Memo text.
 */
namespace Jalbeno.Perso.BedarfsPlan
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.DataClasses.Global;
    using Jalbeno.DataClasses.Personal;
    using Jalbeno.Core.Forms;
    using Jalbeno.Core.Forms.Grid;

    public partial class frmQualiDetails : Form
    {
        #region Construction

        public frmQualiDetails()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it configures and adds columns to
            // ctrlDataClassGrid1, which is created there.
            InitializeGrid();
        }

        #endregion // Construction

        #region Properties

        /// <summary>
        /// Stück, dessen Qualifikationen angezeigt werden
        /// </summary>
        ts_DataStueck m_stueck;
        public ts_DataStueck Stueck
        {
            get { return m_stueck; }
            set {
                // Reference comparison: assigning the object already held does not refresh the
                // caption.
                if (m_stueck != value) {
                    m_stueck = value;
                    UpdateCaption();
                }
            }
        }

        /// <summary>
        /// Person, für die die Qualifikation angezeigt wird
        /// </summary>
        ts_DataPersonal m_person;
        public ts_DataPersonal Person
        {
            get { return m_person; }
            set {
                if (m_person != value) {
                    m_person = value;
                    UpdateCaption();
                }
            }
        }

        void UpdateCaption()
        {
            // A generic title is shown until both person and piece are known. They may be set in
            // either order, and the second assignment produces the formatted title with the full
            // name and the piece title.
            if (m_person == null || m_stueck == null) {
                this.Text = Perso.Forms.Properties.Resources.frmPersoQuali_Text;
            } else {
                this.Text = string.Format(
                    Perso.Forms.Properties.Resources.frmQualiDetails_Qualification, this.m_person.Fullname, this.m_stueck.Titel
                );
            }
        }

        /// <summary>
        /// Quali-Liste des gerade anzuzeigenden Stücks
        /// </summary>
        List<ts_DataBesRepertoire> m_qualifikationen;
        public List<ts_DataBesRepertoire> Qualifikationen
        {
            get { return m_qualifikationen; }
            set {
                // Re-assigning the same list does nothing, so the grid is not rebound and unsaved
                // edits stay in place.
                if (m_qualifikationen != value) {
                    // On the first assignment there is no earlier list, so there is nothing to
                    // save. Otherwise pending edits are saved before the grid is switched away
                    // from the old list.
                    if (m_qualifikationen != null) {
                        ctrlDataClassGrid1.TrySaveUnsavedData();
                    }

                    m_qualifikationen = value;
                    // A null list is passed through to the grid unchanged.
                    ctrlDataClassGrid1.DataSource = m_qualifikationen;
                }
            }
        }

        /// <summary>
        /// Ob die Eintraege editiert werden koennen oder nicht
        /// </summary>
        public bool AllowEditing
        {
            // Only AllowDelete is read. The setter keeps all three grid flags equal, so this value
            // stands for all of them.
            get { return this.ctrlDataClassGrid1.AllowDelete; }
            set {
                ctrlDataClassGrid1.AllowDelete = value;
                ctrlDataClassGrid1.AllowEditing = value;
                ctrlDataClassGrid1.EnableSmartSave = value;
            }
        }

        #endregion // Properties

        #region Methods

        void InitializeGrid()
        {
            // Overrides the designer's AllowDelete = true, so the window opens read-only until a
            // caller enables editing.
            this.AllowEditing = false;
            ctrlDataClassGrid1.EnableCursor = true;
            ctrlDataClassGrid1.ExtendLastColumn =false;
            ctrlDataClassGrid1.AllowAddNew = false;

            // An unbound column computed per row. Rows that are not ts_DataBesRepertoire show
            // null.
            ctrlDataClassGrid1.Columns.Add(new UnboundGridColumn(
                "#Role#",
                Perso.Forms.Properties.Resources.frmPersoQuali_TaskCaption,
                typeof( string ),
                data => {
                    ts_DataBesRepertoire val = data as ts_DataBesRepertoire;
                    return val == null ? null : val.BesetzungStd.RolleKurz;
                },
                null
            ));

            ctrlDataClassGrid1.Columns.Add(new UnboundGridColumn(
                "#Ab#",
                Perso.Forms.Properties.Resources.frmPersoQuali_GroupCaption,
                typeof( string ),
                data => {
                    ts_DataBesRepertoire val = data as ts_DataBesRepertoire;
                    if (val == null) {
                        return null;
                    }

                    // A row with no AB group shows an empty string, while a row of another type
                    // shows null.
                    return val.BesetzungStd.ABGruppe == null ? string.Empty : val.BesetzungStd.ABGruppe.Name;
                },
                null
            ));

            // The chosen RepArt must come from the cached list stored under IES_REPART. Entries
            // are shown and auto-completed by Kuerzel, and an empty value is not allowed.
            ctrlDataClassGrid1.Columns.Add(new LookupGridColumn(
                "RepArt",
                Perso.Forms.Properties.Resources.frmPersoQuali_Quali,
                typeof(ts_DataRepArt),
                60,
                new GridColumnLookupConfiguration {
                    DisplayMember = "Kuerzel",
                    ColumnNames = "Kuerzel",
                    ColumnWidths = "120",
                    AllowNull = false,
                    AutoComplete = true,
                    DataSource = ts_evt.BasicCache.GetData_C<ts_DataRepArt_C>(ts_BasicData.IES_REPART)
                }
            ));

            ctrlDataClassGrid1.Columns.Add(new GridColumn(
                "Memo",
                Perso.Forms.Properties.Resources.frmPersoQuali_Description,
                typeof( string ),
                140
            ));
        }

        private void frmQualiDetails_FormClosing( object sender, FormClosingEventArgs e )
        {
            // Saves any edits still open in the grid when the window closes.
            ctrlDataClassGrid1.TrySaveUnsavedData();
        }
        #endregion // Methods
    }
}
