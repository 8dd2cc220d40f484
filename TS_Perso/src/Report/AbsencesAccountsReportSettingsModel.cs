using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.C5;

namespace Jalbeno.Perso.Report
{
    /// <summary>
    /// Das Modell für den <see cref="AbsencesAccountsReportSettingsControl"/>.
    /// </summary>
    public class AbsencesAccountsReportSettingsModel
    {
        /// <summary>
        /// Keyed by account, so each account appears once. True means the account is selected for
        /// the report.
        /// </summary>
        private readonly HashDictionary<ts_DataZeitkonten, bool> m_accounts;

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse <see cref="AbsencesAccountsReportSettingsModel" />.
        /// </summary>
        public AbsencesAccountsReportSettingsModel()
        {
            // Starts empty; the control shows no accounts until entries are added here.
            m_accounts = new HashDictionary<ts_DataZeitkonten, bool>();
        }

        /// <summary>
        /// Die Konten und ob sie ausgewählt sind.
        /// </summary>
        public HashDictionary<ts_DataZeitkonten, bool> Accounts
        {
            get
            {
                return m_accounts;
            }
        }

        /// <summary>
        /// Ob der veraltete Berechnungsalgorithmus verwendet werden soll.
        /// </summary>
        public bool UseBrokenCountAlgorithm { get; set; }
    }
}
