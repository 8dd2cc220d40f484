/*
 * Finds blocks of consecutive work days followed by free days and credits a percentage surcharge
 * on chosen work days of each block. ComputeZulagen walks m_daten once, keeping the block's first
 * work day and its first and last free day as indices, and passes each closed block to CalcBonus,
 * which picks one bonus rule by the length of the free run.
 */
using System.Linq;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Rapport
{
    /// <summary>
    /// Durchrechnung
    /// </summary>
    public class RapportFormelExtensionOfWorkWeek : RapportFormeln
    {
        private readonly ExtensionOfWorkWeekSettings m_exOfWW;

        // Constructor
        public RapportFormelExtensionOfWorkWeek(ts_DataZeitkonten zeittkonto, Zeitraum period, YearMonth abrYearMonth, ts_DataPersContract contract, IDataDienstplanEintrag[] daten)
            : base(zeittkonto, period, abrYearMonth, contract, daten)
        {
            // The as-cast yields null for any other settings type, and ComputeZulagen then returns
            // without doing anything.
            m_exOfWW = zeittkonto.Settings as ExtensionOfWorkWeekSettings;
        }

        #region Overrides
        public override void ComputeZulagen()
        {
            if (m_exOfWW == null)
                return;

            int firstWorkDay = -1;
            int firstFreeDay = -1;
            int lastFreeDay = -1;
            
            for (int i = 0; i < m_daten.Length; i++)
            {
                if (m_daten[i] == null)
                {
                    // zurücksetzen
                    firstWorkDay = -1;
                    firstFreeDay = -1;
                    lastFreeDay = -1;
                    continue;
                }

                // A work day after recorded free days closes the block: its bonus is computed
                // first, and then this day opens the next block.
                if (m_daten[i].HasArbeitszeit() && lastFreeDay > -1)
                {
                    // Bonus für letzte Freitage
                    CalcBonus(lastFreeDay, firstFreeDay, firstWorkDay);

                    // neuen Arbeitsblock beginnen
                    firstWorkDay = i;
                    firstFreeDay = -1;
                    lastFreeDay = -1;
                }

                if (m_daten[i].HasArbeitszeit() && firstWorkDay == -1)
                {
                    // Start des ersten Arbeitsblocks
                    firstWorkDay = i;
                }
                else if (!m_daten[i].HasArbeitszeit() && firstWorkDay > -1)
                {
                    // Arbeitszeitblock zuende
                    if (i - firstWorkDay > m_exOfWW.AfterWorkDays)
                    {
                        // mehr als t (Settings.AfterWorkDays) Arbeitstage am Stück gearbeitet -> pause läuft
                        if (firstFreeDay == -1)
                        {
                            // Reached only when more than AfterWorkDays days have passed since the
                            // block's first work day: with AfterWorkDays 3, work on days 0 to 3
                            // and then free day 4 gives 4 > 3, while work on days 0 to 2 and then
                            // free day 3 gives 3 > 3, which is false.
                            firstFreeDay = i;
                            lastFreeDay = i;
                        }
                        else
                        {
                            lastFreeDay = i;
                        }
                    }
                    else
                    {
                        // Keine Pause
                        firstWorkDay = -1;
                        firstFreeDay = -1;
                        lastFreeDay = -1;
                    }
                }
            }

            // Bonus für letzte Freitage
            CalcBonus(lastFreeDay, firstFreeDay, firstWorkDay);
        }

        private void CalcBonus(int lastFreeday, int firsFreeDay, int firstWorkday)
        {
            // Example: work on days 10 to 13 and free days 14 to 16 give freeDays 3 and
            // maxDayOfWork 14 - 10 = 4, the number of work days in the block.
            int freeDays = lastFreeday - firsFreeDay + 1;
            int maxDayOfWork = firsFreeDay - 1 - firstWorkday + 1;

            
            // eine Sequenz von Tagen zB 4 Arbeitstage am Stück + 3 Pausentage
            // und dann gibt es für wie viel sowohl bei den Arbeitstagen als auch für die Pause

            foreach (var dayOff in  m_exOfWW.Bonus.OrderByDescending(n => n.DaysOff))
            {
                // Rules are tried from the largest DaysOff down, so the first one that fits
                // freeDays is the most demanding one met.
                if (freeDays < dayOff.DaysOff)
                    continue;

                foreach (var dayBonus in dayOff.Bonus)
                {
                    // WorkDay counts from 1 within the block, so WorkDay 1 is firstWorkday itself.
                    int i = firstWorkday + dayBonus.WorkDay - 1;
                    if (dayBonus.WorkDay <= maxDayOfWork && m_daten[i] != null)
                    {
                        // Mulitplikator enthält Zuschlag in Prozent im Format 15.2 für 15,2% 
                        float zuschlag = (dayBonus.Multiplier * m_daten[i].WorkingMinutes)/100f;
                        // For example, 15.2 on 480 working minutes gives 72.96.
                        m_ZulageProTag[firstWorkday + dayBonus.WorkDay - 1] = zuschlag;
                        if (m_AbrZeitraum.ContainsDate(m_daten[i].Datum, false))
                        {
                            m_ZulageMoSumme += zuschlag;
                        }
                    }
                }
                // Only the first fitting rule is ever applied.
                return;
            }//foreach lt. Regelwerk
        }
        #endregion
    }
}
