using System;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Rapport
{
    /// <summary>
    /// Überstunden: per day the worked minutes minus the regular working minutes of the entry, summed
    /// per calendar week and over the accounting period. MoSoll is the target (regular minutes) and
    /// MoIst the worked minutes of the accounting period; the month sum is their difference.
    /// </summary>
    public class RapportFormelUeberstunden : RapportFormeln
    {
        public RapportFormelUeberstunden(ts_DataZeitkonten zeitkonto, Zeitraum period, YearMonth abrYearMonth, ts_DataPersContract contract, IDataDienstplanEintrag[] daten)
            : base(zeitkonto, period, abrYearMonth, contract, daten)
        {
        }

        /// <summary>The regular working minutes of the entries in the accounting period (after ComputeZulagen).</summary>
        public int MoSoll { get; private set; }

        /// <summary>The worked minutes of the entries in the accounting period (after ComputeZulagen).</summary>
        public int MoIst { get; private set; }

        public override void ComputeZulagen()
        {
            MoSoll = 0;
            MoIst = 0;
            m_ZulageMoSumme = 0;
            int week = 0;
            for (int i = 0; i < m_ZulageProTag.Length; i++)
            {
                DateTime day = GetDateByIndexTime(i);
                IDataDienstplanEintrag entry = i < m_daten.Length ? m_daten[i] : null;
                // Only days of the accounting period count; the week index runs over all days.
                if (entry != null && m_AbrZeitraum.ContainsDate(entry.Datum, false))
                {
                    int soll = entry.RegularWorkingTimeMinutes;
                    int ist = entry.TotalWorkingMinutes;
                    MoSoll += soll;
                    MoIst += ist;
                    m_ZulageProTag[i] = ist - soll;
                    if (week < m_ZulageProWoche.Length)
                        m_ZulageProWoche[week] += ist - soll;
                }
                if (day.DayOfWeek == DayOfWeek.Sunday)
                    week++;
            }
            m_ZulageMoSumme = MoIst - MoSoll;
        }
    }
}
