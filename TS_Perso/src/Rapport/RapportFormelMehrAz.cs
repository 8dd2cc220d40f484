/*
 * Sums overtime per week and caps it. Daily TotalWorkingMinutes and RegularWorkingTimeMinutes are
 * added up for days in the billing period. Each Sunday, or the contract's BisOrEndBase date,
 * closes a week, writes its value to m_ZulageProWoche and adds it to the monthly sum.
 */
using System;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Rapport
{
    /// <summary>
    /// Mehrarbeit
    /// </summary>
    public class RapportFormelMehrAz : RapportFormeln
    {
        // Constructor
        public RapportFormelMehrAz(ts_DataZeitkonten zeittkonto, Zeitraum period, YearMonth abrYearMonth, ts_DataPersContract contract, IDataDienstplanEintrag[] daten)
            : base(zeittkonto, period, abrYearMonth, contract, daten)
        { }

        #region Overrides
        public override void ComputeZulagen()
        {
            int woche = 0;
            int ziel = 0;
            int ist = 0;

            for (int i = 0; i < m_daten.Length; i++)
            {
                if (m_daten[i] != null)
                {
                    if (m_AbrZeitraum.ContainsDate(m_daten[i].Datum, false))
                    {
                        ziel += m_daten[i].TotalWorkingMinutes;
                        ist += m_daten[i].RegularWorkingTimeMinutes;
                    }
                }
                // The date is derived from the index, so null entries still advance the week.
                DateTime dat = m_Zeitraum.Start.AddDays(i);

                if (dat.DayOfWeek == DayOfWeek.Sunday || m_contract.BisOrEndBase == dat)
                {
                    // Example: 2700 total and 2400 regular minutes give 300; a negative difference
                    // becomes 0.
                    m_ZulageProWoche[woche] = ziel - ist;

                    if (m_ZulageProWoche[woche] < 0)
                    {
                        m_ZulageProWoche[woche] = 0;
                    }

                    if (m_parameter.OvertimePremiumIsFixValue)
                    {
                        // In fixed mode, a week above the threshold gets the threshold minus the
                        // contract's regular working minutes instead of its own difference.
                        if (ziel > m_parameter.OvertimePremiumDiffFromWeekWorkingMinutes)
                        {
                            m_ZulageProWoche[woche] = m_parameter.OvertimePremiumDiffFromWeekWorkingMinutes - m_contract.ContractType.RegulareWokingTimeMinutes;
                        }
                    }
                    else if (m_ZulageProWoche[woche] > m_parameter.OvertimePremiumDiffFromWeekWorkingMinutes)
                    {
                        m_ZulageProWoche[woche] = m_parameter.OvertimePremiumDiffFromWeekWorkingMinutes;
                    }

                    m_ZulageMoSumme += m_ZulageProWoche[woche];

                    // Minutes gathered after the last closing day are never written to a week.
                    ziel = 0;
                    ist = 0;
                    woche++;
                }
            }
        }
        #endregion
    }
}
