using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso.Summen
{
    /// <summary>
    /// Sums of the duty roster of contracts in a period (entries of one kind), one row per contract with
    /// entries; the static part caches sums of the time accounts and is cleared when the main window reloads.
    /// </summary>
    public class SummenDAL
    {
        private static readonly Dictionary<string, decimal> s_sums = new Dictionary<string, decimal>();

        private readonly Zeitraum m_period;
        private readonly IList<ts_DataPersContract> m_contracts;
        private readonly ts_DataDienstplanEintragArt m_art;

        public SummenDAL(Zeitraum period, IEnumerable<ts_DataPersContract> contracts, ts_DataDienstplanEintragArt art)
        {
            m_period = period;
            m_contracts = contracts.ToList();
            m_art = art;
        }

        public static void Clear()
        {
            lock (s_sums)
            {
                s_sums.Clear();
            }
        }

        /// <summary>The worked minutes of each contract that has entries in the period.</summary>
        public List<DataSum> GetDataReader()
        {
            return GetDataReader(SumArt.eSummeIst);
        }

        /// <summary>The sum of the kind of each contract that has entries in the period.</summary>
        public List<DataSum> GetDataReader(SumArt sumArt)
        {
            Func<ts_DataDienstplanEintrag, double> value = ValueOf(sumArt);
            return LoadEntries().GroupBy(e => e.VertragsNr).Select(g => new DataSum(g.Key, g.Sum(value))).ToList();
        }

        /// <summary>The shifts of each contract with entries by their start: morning, midday, evening or night, as its department's limits say.</summary>
        public List<DataLage> GetDataLage()
        {
            var result = new List<DataLage>();
            foreach (var contractEntries in LoadEntries().GroupBy(e => e.VertragsNr))
            {
                var lage = new DataLage { VertragsNr = contractEntries.Key };
                foreach (ts_DataDienstplanEintrag entry in contractEntries)
                {
                    ts_DataDienstplanArten department = entry.Vertrag.ContractPerso == null || entry.Vertrag.ContractPerso.Arbeitsbereich == null ? null : entry.Vertrag.ContractPerso.Arbeitsbereich.DienstplanArten;
                    foreach (WorkShift shift in entry.GetWorkShifts().Where(s => s.Period != null && (s.AbsentShift == null || !s.AbsentShift.IsAbsend)))
                    {
                        TimeSpan start = shift.Period.Value.Start.TimeOfDay;
                        if (start >= Limit(department == null ? null : department.NightShiftBegin, 22) || start < Limit(department == null ? null : department.MorningShiftBegin, 5))
                            lage.Nachts++;
                        else if (start >= Limit(department == null ? null : department.StartEveningShift, 17))
                            lage.Abends++;
                        else if (start >= Limit(department == null ? null : department.StartMiddayShift, 11))
                            lage.Mittags++;
                        else
                            lage.Morgens++;
                    }
                }
                result.Add(lage);
            }
            return result;
        }

        private static TimeSpan Limit(DateTime? time, int defaultHour)
        {
            return time == null ? TimeSpan.FromHours(defaultHour) : time.Value.TimeOfDay;
        }

        private IEnumerable<ts_DataDienstplanEintrag> LoadEntries()
        {
            if (m_contracts.Count == 0)
                return Enumerable.Empty<ts_DataDienstplanEintrag>();
            return new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, new DienstplanFilter(m_period) { Contracts = m_contracts, DienstplanEintragArt = m_art });
        }

        private static Func<ts_DataDienstplanEintrag, double> ValueOf(SumArt sumArt)
        {
            switch (sumArt)
            {
                case SumArt.Ueberstunden:
                    return e => (e.TotalWorkingMinutes - e.RegularWorkingTimeMinutes) / 60.0;
                case SumArt.NormalServices:
                    return e => e.HasArbeitszeit() ? 1 : 0;
                case SumArt.FreeKumuliert:
                case SumArt.FreeZUebertragNaechsterMonat:
                    return e => e.FreeCount;
                case SumArt.FreeFt:
                    return e => e.Ft;
                case SumArt.SaFrei:
                    return e => e.Datum.DayOfWeek == DayOfWeek.Saturday && e.HasArbeitszeit() ? 1 : 0;
                case SumArt.eSummeFreiSonntag:
                    return e => e.Datum.DayOfWeek == DayOfWeek.Sunday && e.HasArbeitszeit() ? 1 : 0;
                case SumArt.WeFrei:
                    return e => e.Datum.DayOfWeek == DayOfWeek.Sunday && e.HasArbeitszeit() ? 1 : 0;
                case SumArt.SaGtZeitzonenzuschlag:
                    return e => e.Feiertag != null ? e.WorkingMinutes / 60.0 : 0;
                case SumArt.SaGtWerktagszuschlag:
                    return e => e.Feiertag != null && e.Datum.DayOfWeek != DayOfWeek.Sunday ? e.WorkingMinutes / 60.0 : 0;
                case SumArt.SickDays:
                    return TypeCount(ts_DataZeitkonten.eFormula.Krankheit);
                case SumArt.UrlaubDispo:
                    return TypeCount(ts_DataZeitkonten.eFormula.Urlaub);
                case SumArt.UrlaubJubilee:
                    return TypeCount(ts_DataZeitkonten.eFormula.Jubilaeum);
                case SumArt.YearDebitDays:
                    return TypeCount(ts_DataZeitkonten.eFormula.TageJahresSchuld);
                case SumArt.BlockDienstfrei:
                    return TypeCount(ts_DataZeitkonten.eFormula.FreiWochentag);
                case SumArt.AKTage:
                    return TypeCount(ts_DataZeitkonten.eFormula.kompletteAK);
                case SumArt.sumMinPlus:
                    return e => e.WorkingMinutes > 0 ? e.WorkingMinutes : 0;
                default:
                    return e => e.WorkingMinutes;
            }
        }

        /// <summary>The number of the entry's shift and absence types that count for the account with the formula.</summary>
        private static Func<ts_DataDienstplanEintrag, double> TypeCount(ts_DataZeitkonten.eFormula formula)
        {
            ts_DataZeitkonten account = ts_evt.BasicCache.GetTimeAccountByformula(formula);
            return e => account == null ? 0 : new[] { e.Azt1, e.Azt2, e.Azt3 }.Count(t => t != null && t.ZeitKtoNr == account.ZeitKtoNr);
        }

        /// <summary>What is summed.</summary>
        public enum SumArt
        {
            /// <summary>The worked minutes of all entries.</summary>
            sumMin = 0,

            /// <summary>The minutes of the entries with working time.</summary>
            sumMinPlus = 1,

            /// <summary>The worked minutes.</summary>
            eSummeIst = 2,

            /// <summary>The hours above the regular working time.</summary>
            Ueberstunden = 3,

            /// <summary>The entries with working time.</summary>
            NormalServices = 4,

            /// <summary>The free days counted by the entries.</summary>
            FreeKumuliert = 5,

            /// <summary>The free days counted by the entries of the period after the month.</summary>
            FreeZUebertragNaechsterMonat = 6,

            /// <summary>The holiday shares of the entries.</summary>
            FreeFt = 7,

            /// <summary>The Saturdays with working time.</summary>
            SaFrei = 8,

            /// <summary>The Sundays with working time.</summary>
            eSummeFreiSonntag = 9,

            /// <summary>The weekends with working time (counted by their Sundays).</summary>
            WeFrei = 10,

            /// <summary>The hours worked on holidays.</summary>
            SaGtZeitzonenzuschlag = 11,

            /// <summary>The hours worked on holidays that are no Sunday.</summary>
            SaGtWerktagszuschlag = 12,

            /// <summary>The sick days (types of the sick account).</summary>
            SickDays = 13,

            /// <summary>The planned leave days.</summary>
            UrlaubDispo = 14,

            /// <summary>The planned anniversary days.</summary>
            UrlaubJubilee = 15,

            /// <summary>The planned days of the yearly debit.</summary>
            YearDebitDays = 16,

            /// <summary>The planned free days.</summary>
            BlockDienstfrei = 17,

            /// <summary>The planned days of working time reduction.</summary>
            AKTage = 18
        }
    }
}
