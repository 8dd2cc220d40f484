/*
 * Lets the user choose time accounts for the absent data export. Assigning SettingsData makes sure
 * the profile carries AbsentDataExportSettings. It offers the cached accounts usable in absence
 * shifts, preselects the stored ones and restores the algorithm flag. OnBeforeSaving writes the
 * current selection and flag back into that same settings object, so SettingsData must be set
 * first.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Annotations;
using Jalbeno.Perso.Export;
using Jalbeno.Perso.Export.Provider.AbsentData_1_1;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.Forms.Export.Provider.AbsentData_1_1
{
    [UsedImplicitly]
    public class AccountSelectionPage : AccountSelectionControl, IWageDataExportProfileSettingsPage
    {
        #region Private Members

        private ExportProfileSettingsData m_settingsData;
        /// <summary>
        /// This is the provider settings object attached to the profile. It is read when
        /// SettingsData is set and written back by OnBeforeSaving.
        /// </summary>
        private AbsentDataExportSettings m_absentSettings;

        #endregion

        #region IExportProfileSettingsPage  Members

        public string Caption
        {
            get { return Resources.AccountSelectionPage_Caption; }
        }

        public object PageControl
        {
            get { return this; }
        }

        public void OnBeforeClosing(CancelEventArgs args)
        {
            
        }

        /// <summary>
        /// This never cancels. It replaces AccountIds with the ZeitKtoNr of every selected account;
        /// for example, selecting accounts 3 and 7 stores [3, 7]. If SettingsData was never set,
        /// m_absentSettings is null and this throws.
        /// </summary>
        public void OnBeforeSaving(CancelEventArgs args)
        {
            IList<ts_DataZeitkonten> selectedAccounts = GetSelectedAccounts();
            var ids = selectedAccounts.Select(a => a.ZeitKtoNr).ToArray();

            m_absentSettings.AccountIds = ids;
            m_absentSettings.UseBrokenCountAlgorithm = UseBrokenCountAlgorithm;
        }

        public void RequestRefresh()
        {

        }

        #endregion

        #region IWageDataExportProfileSettingsPage  Members

        public ExportProfileSettingsData SettingsData
        {
            get { return m_settingsData; }
            set
            {
                // Reassigning the same object skips reloading, so the control's current selection
                // is kept.
                if (m_settingsData == value) return;

                m_settingsData = value;
                m_absentSettings = m_settingsData.ExportProviderSettings as AbsentDataExportSettings;

                // Missing provider settings, or settings of another type, are replaced by new
                // empty AbsentDataExportSettings attached to the profile. This gives
                // OnBeforeSaving a target.
                if (m_absentSettings == null)
                {
                    m_absentSettings = new AbsentDataExportSettings();
                    m_settingsData.ExportProviderSettings = m_absentSettings;
                }

                // Only accounts flagged IsUsableInAbsenceShift are offered as choices.
                List<ts_DataZeitkonten> avalibleAccounts =
                    ts_evt.BasicCache.GetData_C<ts_DataZeitkonten_C>(ts_BasicData.ts_DataZeitkonten).Where(a => a.IsUsableInAbsenceShift).
                        ToList();

                // The stored ids are looked up by primary key in the basic cache to build the
                // preselection.
                IList<ts_DataZeitkonten> selectedAccounts =
                    ts_evt.BasicCache.GetDataForPks<ts_DataZeitkonten>(ts_BasicData.ts_DataZeitkonten, m_absentSettings.AccountIds);
                
                Initialize(avalibleAccounts,selectedAccounts);
                // The flag is restored after Initialize has filled the lists.
                UseBrokenCountAlgorithm = m_absentSettings.UseBrokenCountAlgorithm;
            }
        }

        #endregion
    }
}
