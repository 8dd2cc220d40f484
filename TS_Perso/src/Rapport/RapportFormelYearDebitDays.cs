/*
 * Counts days with work time in the billing period as a debit against a yearly day account. Each
 * counted day gets 1 in m_ZulageProTag while the monthly sum is decremented, so 20 such days give
 * -20.
 */
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Rapport
{
    /// <summary>
    /// Doppelte Freitage
    /// </summary>
    public class RapportFormelYearDebitDays : RapportFormeln
    {
        // Constructor
        public RapportFormelYearDebitDays(ts_DataZeitkonten timeaccount, Zeitraum period, YearMonth abrYearMonth, ts_DataPersContract contract, IDataDienstplanEintrag[] alleEintrag)
            : base(timeaccount, period, abrYearMonth, contract, alleEintrag)
        { }

        #region Overrides
        public override void ComputeZulagen()
        {
            int mZ = 0;

            for (int i = 0; i < m_ZulageProTag.Length; i++)
            {
                IDataDienstplanEintrag eintrag = m_daten[i];
                if (eintrag != null)
                {
                    // RZ zählen
                    if (eintrag.HasArbeitszeit() || (eintrag.Azt1 != null && eintrag.Azt1.TimeAccount.Formula == ts_DataZeitkonten.eFormula.YEAR_DEBIT_DAYS && eintrag.WorkingMinutesShift1 > 0) || (eintrag.Azt2 != null && eintrag.Azt2.TimeAccount.Formula == ts_DataZeitkonten.eFormula.YEAR_DEBIT_DAYS && eintrag.WorkingMinutesShift2 > 0))
                    {
                        // A day counts if it has work time, or if either shift belongs to a
                        // YEAR_DEBIT_DAYS account with positive minutes, and only when it lies
                        // inside the billing period.
                        if (m_AbrZeitraum.ContainsDate(eintrag.Datum, false))
                        {
                            m_ZulageProTag[i] = 1;
                            mZ--;
                        }
                    }
                }
            }
            m_ZulageMoSumme = mZ;
        }
        #endregion
    }
}
