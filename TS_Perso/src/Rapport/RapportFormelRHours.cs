/*
 * Books per-day R hours for days whose first or second shift belongs to this time account, with
 * the value set by the account's formula. Every day in the array counts, with no billing-period
 * check.
 */
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Rapport
{
    /// <summary>
    /// RH
    /// </summary>
    public class RapportFormelRHours : RapportFormeln
    {
        // Constructor
        public RapportFormelRHours(ts_DataZeitkonten timeAccount, Zeitraum period, YearMonth abrYearMonth, ts_DataPersContract contract, IDataDienstplanEintrag[] alleEintrag)
            : base(timeAccount, period, abrYearMonth, contract, alleEintrag)
        { }

        #region Overrides
        public override void ComputeZulagen()
        {
            for (int i = 0; i < m_ZulageProTag.Length; i++)
            {
                IDataDienstplanEintrag eintrag = m_daten[i];
                if (eintrag != null)
                {
                    // A day is considered when either shift is assigned to m_zeitkonto.
                    if ((eintrag.Azt1 != null && eintrag.Azt1.TimeAccount == m_zeitkonto) || (eintrag.Azt2 != null && eintrag.Azt2.TimeAccount == m_zeitkonto))
                    {
                        // RHOURS_PLUS needs work time on the day, while RHOURS_MINUS takes any
                        // assigned day.
                        if (m_zeitkonto.Formula == ts_DataZeitkonten.eFormula.RHOURS_PLUS && eintrag.HasArbeitszeit())
                        {
                            // Ist-Zeit minus Soll-Zeit
                            int value = ts_Tools.BerechneZeitDifferenz(eintrag.Start, eintrag.End, true) - eintrag.RegularWorkingTimeMinutes;
                            // Example: a span of 540 minutes from Start to End against 480 regular
                            // minutes gives 60; shorter days give negative values that lower the
                            // sum.
                            m_ZulageProTag[i] = value;
                            m_ZulageMoSumme += value;
                        }
                        else if (m_zeitkonto.Formula == ts_DataZeitkonten.eFormula.RHOURS_MINUS)
                        {
                            // einfach Summe aller Mehrarbeit nehmen
                            m_ZulageProTag[i] = eintrag.WorkingMinutes;
                            m_ZulageMoSumme += eintrag.WorkingMinutes;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
