/*
 * Lets the user pick which of a department's Arbeitsbereiche are selected and stores that choice
 * as a per-user setting. On load, the saved string of braced ids is read and the checked list is
 * filled from it. The "all" checkbox and the list keep each other in step through their event
 * handlers, and m_mutex stops each handler from reacting to changes made by the other. OK writes
 * the checked items back and closes with DialogResult.OK, while cancel closes without saving.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Perso.EinsatzPlan
{
    public partial class frmArbeitsbereicheSichtbarkeit : Form
    {
        /// <summary>
        /// Filled in the constructor through String.Format, with the department name as its only
        /// argument.
        /// </summary>
        private static string FORM_CAPTION_PATTERN = Jalbeno.Perso.Forms.Properties.Resources.frmArbeitsbereicheSichtbarkeit_CaptionPattern;

        private readonly ts_DataDienstplanArten m_abteilung;
        /// <summary>
        /// The saved selection as braced ids joined by commas, such as "{3},{12}", or empty when no
        /// specific selection is stored.
        /// </summary>
        private string m_selAbIds;
        private bool m_allowEmptySelection;
        /// <summary>
        /// Set while one of the two sync handlers is changing the other control, so the event that
        /// change raises is not handled a second time.
        /// </summary>
        private bool m_mutex;


        public frmArbeitsbereicheSichtbarkeit(ts_DataDienstplanArten department)
        {
            Requires.NotNull(department, "department");
            InitializeComponent();
            Text = String.Format(FORM_CAPTION_PATTERN, department.Name);
            m_abteilung = department;
        }


        /// <summary>
        /// FillList reads this flag, so it only affects which items start checked if it is set
        /// before the form loads; a change also re-evaluates the OK button.
        /// </summary>
        public bool AllowEmptySelection
        {
            get { return m_allowEmptySelection; }
            set
            {
                if (m_allowEmptySelection != value)
                {
                    m_allowEmptySelection = value;
                    CheckOkButtonAccess();
                }
            }
        }


        private void OnFormLoad(Object sender, EventArgs e)
        {
            LoadSettings();
            FillList();
        }


        private void LoadSettings()
        {
            //Dienstplan.Abteilung(XY).Arbeitsbereiche
            m_selAbIds = ts_DataSetting_C.GetUserSetting<string>("Dienstplan", "Abteilung(" + m_abteilung.DienstplanArtenID + ").Arbeitsbereiche", string.Empty);
        }


        private void FillList()
        {
            foreach (var arbeitsbereich in m_abteilung.Arbeitsbereiche)
            {
                // The braces keep ids from matching inside longer ids: with "{3},{12}", id 1 looks
                // for "{1}" and stays unchecked. An empty value checks every item unless an empty
                // selection is allowed.
                Boolean isChecked = (!m_allowEmptySelection && m_selAbIds == string.Empty) || m_selAbIds.Contains("{" + arbeitsbereich.ArbeitsbereichId + "}");
                lbArbeitsbereiche.Items.Add(arbeitsbereich, isChecked);
            }
        }


        private void SaveSettings()
        {
            String val = String.Empty;
            // Writes an empty value when none are checked, or when all are checked and an empty
            // selection is not allowed. Any other selection is stored, as "{id},{id}".
            if (lbArbeitsbereiche.CheckedItems.Count > 0 && (m_allowEmptySelection || lbArbeitsbereiche.CheckedItems.Count != lbArbeitsbereiche.Items.Count))
            {
                val = lbArbeitsbereiche.CheckedItems.OfType<ts_DataArbeitsbereich>().JoinToString(",", a => "{" + a.ArbeitsbereichId + "}");
            }
            ts_DataSetting_C.SetUserSetting<string>("Dienstplan", "Abteilung(" + m_abteilung.DienstplanArtenID + ").Arbeitsbereiche", val);
        }


        private void OnButtonOkClick(Object sender, EventArgs e)
        {
            SaveSettings();
            this.DialogResult = DialogResult.OK;
            Close();
        }


        private void OnButtonAbbrechenClick(Object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// ItemCheck fires before the new state is applied, so checkedCount is the count before
        /// this click. With 3 items and 2 checked, checking the third hits the last branch and sets
        /// chkAlle to Checked.
        /// </summary>
        private void lbArbeitsbereiche_ItemCheck(Object sender, ItemCheckEventArgs e)
        {
            if (!m_mutex)
            {
                m_mutex = true;
                int itemCount = m_abteilung.Arbeitsbereiche.Count;
                int checkedCount = lbArbeitsbereiche.CheckedItems.Count;

                if (checkedCount == itemCount)
                {
                    if (itemCount == 1)
                        chkAlle.CheckState = CheckState.Unchecked;
                    else
                        chkAlle.CheckState = CheckState.Indeterminate;
                }
                else if (checkedCount == 1 && e.NewValue == CheckState.Unchecked)
                    chkAlle.CheckState = CheckState.Unchecked;
                else if (checkedCount == 0 && e.NewValue == CheckState.Checked)
                    chkAlle.CheckState = itemCount > 1 ? CheckState.Indeterminate : CheckState.Checked;
                else if (checkedCount == itemCount - 1 && e.NewValue == CheckState.Checked)
                    chkAlle.CheckState = CheckState.Checked;

                m_mutex = false;
            }
        }


        private void chkAlle_CheckStateChanged(Object sender, EventArgs e)
        {
            if (!m_mutex)
            {
                m_mutex = true;

                if (chkAlle.Checked == false)
                {
                    for (int i = lbArbeitsbereiche.CheckedIndices.Count - 1; i >= 0; i--) // jeder Aufruf verändert die Indices, 
                        lbArbeitsbereiche.SetItemChecked(lbArbeitsbereiche.CheckedIndices[i], false); // daher wird von hinten angefangen
                }
                else if (chkAlle.Checked == true && chkAlle.CheckState == CheckState.Checked)
                {
                    for (int i = 0; i < lbArbeitsbereiche.Items.Count; i++)
                        lbArbeitsbereiche.SetItemChecked(i, true);
                }

                m_mutex = false;
            }
            // Sits outside the guard so the OK button is also updated when chkAlle was changed by
            // the list handler.
            CheckOkButtonAccess();
        }


        private void CheckOkButtonAccess()
        {
            if (!m_allowEmptySelection)
            {
                // This follows chkAlle rather than the list; the list handler sets it to Unchecked
                // when the last checked item is cleared.
                btnOk.Enabled = (chkAlle.CheckState != CheckState.Unchecked);
            }
            else
            {
                btnOk.Enabled = true;
            }
        }
    }
}
