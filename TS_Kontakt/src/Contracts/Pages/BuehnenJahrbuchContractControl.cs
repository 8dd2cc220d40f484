/*
 * Edits the yearbook fields of one contract through a BindingSource that holds at most that
 * contract. A check box, a nullable function lookup and two text boxes are bound to its BJB
 * properties once, in the constructor. Setting Contract clears the source, loads the function list
 * on first use, applies IsContractEditable and adds the contract, so IsContractEditable must be
 * set before Contract. FinishEditing commits pending edits.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Contracts.Pages
{
    /// <summary>
    /// The stage yearbook (Buehnenjahrbuch) entries of a contract: whether it is printed there, its
    /// function, position and sort number.
    /// </summary>
    public partial class BuehnenJahrbuchContractControl : UserControl, IContractControl
    {
        private ts_DataPersContract m_contract;

        public BuehnenJahrbuchContractControl()
        {
            InitializeComponent();

            // The designer has no connection, so the lookup and bindings are skipped there and
            // only the layout remains.
            if (DesignUtilities.InDesignMode)
                return;

            // A type as data source gives the bindings the contract's property list while the
            // source is still empty.
            bsContract.DataSource = typeof(ts_DataPersContract);

            cboFunction.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            cboFunction.Properties.DisplayMember = "Name";
            cboFunction.Properties.ShowHeader = false;
            cboFunction.Properties.NullText = string.Empty;
            cboFunction.Properties.NullValuePrompt = string.Empty;
            EditorButtonTools.MakeNullableEditor(cboFunction);

            // OnPropertyChanged writes the check state to the contract as soon as it toggles, not
            // on validation.
            chkAusgabe.DataBindings.Add("Checked", bsContract, "BJBAusgabe", false, DataSourceUpdateMode.OnPropertyChanged);
            // With NullValue null, clearing the lookup writes null into BJBFunction.
            cboFunction.DataBindings.Add(new Binding("EditValue", bsContract, "BJBFunction", true) { NullValue = null });
            txtGenPos.DataBindings.Add("Text", bsContract, "BJBGenPos");
            // An empty text box maps to a null BJBSort, and a null BJBSort shows as empty.
            txtSort.DataBindings.Add(new Binding("Text", bsContract, "BJBSort", true) { NullValue = string.Empty });
        }

        /// <summary>The distance from the left of the labels to the left of the editors.</summary>
        [DefaultValue(120)]
        public int TextToControlDistance
        {
            // Read from the check box only, so it matches the other editors only while the setter
            // has aligned them.
            get { return chkAusgabe.Left - lblAusgabe.Left; }
            set
            {
                foreach (Control editor in new Control[] { chkAusgabe, cboFunction, txtGenPos, txtSort })
                {
                    // Each editor keeps its right edge: label at 10, editor at 130 with width 200
                    // and value 100 gives width 220 at 110, still ending at 330.
                    editor.Width += editor.Left - (lblAusgabe.Left + value);
                    editor.Left = lblAusgabe.Left + value;
                }
            }
        }

        public bool IsContractEditable { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ts_DataPersContract Contract
        {
            get { return m_contract; }
            set
            {
                bsContract.Clear();
                m_contract = value;
                if (m_contract == null)
                    return;

                // Loaded from the current connection for the first contract, then kept for later
                // ones.
                if (cboFunction.Properties.DataSource == null)
                    cboFunction.Properties.DataSource = new ts_DataBuehnenJahrbuchFunction_C(ts_evt.aktConnection, false);
                // Later changes of IsContractEditable take effect only when a contract is set
                // again.
                Enabled = IsContractEditable;
                bsContract.Add(m_contract);
            }
        }

        public void FinishEditing()
        {
            bsContract.EndEdit();
        }
    }
}
