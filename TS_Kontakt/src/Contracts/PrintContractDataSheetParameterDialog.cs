/*
 * Lets the user tick seasons from the season cache in a checked list, and returns them through
 * SelectedSeasons. The list is filled once at construction with every cached season unchecked. A
 * season-to-row-index map is built at the same time, so the setter can check seasons directly
 * without searching the list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Core;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Kontakt.Contracts
{
    public partial class PrintContractDataSheetParameterDialog : Form
    {
        /// <summary>
        /// Maps each listed season to its row index in clbcSeasons; it stays null at design time.
        /// </summary>
        private Dictionary<ts_DataSpielzeit, int> m_seasonIndexLookup;

        public PrintContractDataSheetParameterDialog()
        {
            InitializeComponent();

            if (DesignUtilities.InDesignMode)
                return;

            InitializeSeasonsList();
        }

        private void InitializeSeasonsList()
        {
            var seasonDataCache = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Season);
            m_seasonIndexLookup = new Dictionary<ts_DataSpielzeit, int>(seasonDataCache.Count);
            for (int i = 0; i < seasonDataCache.Count; i++)
            {
                var season = seasonDataCache[i];
                clbcSeasons.Items.Add(season, false);
                // Dictionary.Add throws if the cache holds the same season twice.
                m_seasonIndexLookup.Add(season, i);
            }
        }
        #region Event Handlers

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region Public Properties

        public List<ts_DataSpielzeit> SelectedSeasons
        {
            // Builds a new list of the checked seasons, which is empty when nothing is ticked.
            get { return clbcSeasons.CheckedItems.OfType<CheckedListBoxItem>().Select(l => (ts_DataSpielzeit)l.Value).ToList(); }
            set
            {
                // The setter replaces the whole selection: it unchecks everything first, null
                // leaves nothing checked, and seasons missing from the lookup are skipped.
                clbcSeasons.UnCheckAll();

                if (value != null)
                {
                    int index;
                    foreach (ts_DataSpielzeit season in value)
                    {
                        if (m_seasonIndexLookup.TryGetValue(season, out index))
                        {
                            clbcSeasons.SetItemChecked(index, true);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
