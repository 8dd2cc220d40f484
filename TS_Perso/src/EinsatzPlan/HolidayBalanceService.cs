/*
 * Pairs worked public holidays with the days off that make up for them, per employment contract,
 * so a duty-roster entry can show its counterpart. A constructor sets the reference date and
 * computes contracts by department. The private overloads find the holiday time account, locate
 * the department's year-close period that contains that date, widen the shared min/max window, and
 * read the account value and roster entries for that window. Results are cached in m_data, and
 * contracts asked for later are computed on demand. The window only ever grows and is read while
 * pairs are built, so the order in which departments are computed affects which entries later
 * computations see.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Global;
using Infralution.Localization;
using System.Collections;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Perso.EinsatzPlan
{
    public class HolidayBalanceService
    {
        /// <summary>
        /// Cache of computed pairs per contract. The constructors fill it, and
        /// GetHolidayBalance(contract) extends it on demand.
        /// </summary>
        private readonly IDictionary<ts_DataPersContract, IList<HolidayBalancePair>> m_data;
        /// <summary>
        /// Reference date used to choose the year-close period that contains it.
        /// </summary>
        private readonly DateTime m_date;
        /// <summary>
        /// The base period bounds act as markers for "not yet set". Each computed department widens
        /// this window to its close period, and CompletePeriod exposes it.
        /// </summary>
        private DateTime m_minDate = ts_DateTime.BaseDatePeriod.Start;
        private DateTime m_maxDate = ts_DateTime.BaseDatePeriod.End;

        /// <summary>
        /// Loads every contract of the department for the period, not only those whose main
        /// department it is, and uses the period start as the reference date.
        /// </summary>
        public HolidayBalanceService(ts_DataDienstplanArten department, Zeitraum period)
        {
            this.m_date = period.Start;
            var filter = new ContractFilter
            {
                Department = department,
                Period = period,
                OnlyMainDepartment = false
            };
            this.m_data = GetHolidayBalance(new KeyValuePair<ts_DataDienstplanArten, IEnumerable<ts_DataPersContract>>(department, new ts_DataPersContract_C(ts_evt.aktConnection, filter)));
        }

        public HolidayBalanceService(IEnumerable<ts_DataPersContract> contracts, DateTime date)
        {
            this.m_date = date;

            // Year-close periods belong to a department, so contracts are grouped by the roster
            // type of their work area before computing.
            var grouped = contracts.GroupBy(c => c.ContractPerso.Arbeitsbereich.DienstplanArten);

            this.m_data = new Dictionary<ts_DataPersContract, IList<HolidayBalancePair>>();
            foreach (var group in grouped)
            {
                var key = group.Key;
                var value = group as IEnumerable<ts_DataPersContract>;
                var result = this.GetHolidayBalance(new KeyValuePair<ts_DataDienstplanArten, IEnumerable<ts_DataPersContract>>(key, value));
                foreach (var item in result)
                {
                    // Dictionary.Add throws if a contract already has an entry.
                    this.m_data.Add(item);
                }
            }
        }

        /// <summary>
        /// Returns the counterpart of a roster entry. A worked holiday (Ft above zero) gets its day
        /// off, and a day off (Ft below zero) gets its holiday. When the pair has nothing on that
        /// side, the pair's forward value is returned instead. An Ft of zero, no match, or more
        /// than one match all yield null.
        /// </summary>
        public object GetHolidayOrBalance(IDataDienstplanEintrag source)
        {
            var balance = this.GetHolidayBalance(source.Vertrag);
            if (source.Ft > 0)
            {
                var records = balance.Where(e => e.Holiday != null && e.Holiday.DienstplanID == source.DienstplanID).ToList();
                if (records.Count == 1)
                {
                    if (records[0].Balance == null)
                    {
                        return records[0].BalanceForward;
                    }
                    else
                    {
                        return records[0].Balance;
                    }
                }
            }
            else if(source.Ft < 0)
            {
                var records = balance.Where(e => e.Balance != null && e.Balance.DienstplanID == source.DienstplanID).ToList();
                if (records.Count == 1)
                {
                    // Holiday is null both for the missing slots at the start of the holiday list
                    // and for pairs past its end. Only the former carry a forward text.
                    if (records[0].Holiday == null)
                    {
                        return records[0].HolidayForward;
                    }
                    else
                    {
                        return records[0].Holiday;
                    }
                }
            }
             
            return null;
        }

        /// <summary>
        /// Display text: the short date when the counterpart is a roster entry, the forward text
        /// otherwise, and an empty string when there is no counterpart.
        /// </summary>
        public string GetHolidayOrBalanceInfo(IDataDienstplanEintrag source)
        {
            var data = GetHolidayOrBalance(source);
            if (data == null)
            {
                return string.Empty;
            }

            var eintrag = data as IDataDienstplanEintrag;
            if (eintrag != null)
            {
                return eintrag.Datum.ToShortDateString();
            }

            return data.ToString();
        }

        public IList<HolidayBalancePair> GetHolidayBalance(ts_DataPersContract contract)
        {
            // Contracts are matched by Value here. A miss computes and caches the contract's
            // pairs, which also widens the shared window.
            if (this.m_data.Where(a => a.Key.Value == contract.Value).Count() == 0)
            {
                var balance = GetHolidayBalance(new ts_DataPersContract[] { contract });
                this.m_data.AddRange(balance);
            }

            // When no holiday account or year close is found, nothing is cached. An empty list
            // comes back, and the next call tries again.
            if (this.m_data.Count == 0 || !this.m_data.ContainsKey(contract))
            {
                return new List<HolidayBalancePair>();
            }

            return this.m_data[contract]; 
        }

        /// <summary>
        /// Computes fresh pairs per department group and merges them. Unlike the single-contract
        /// overload, it does not store them in the cache.
        /// </summary>
        public IDictionary<ts_DataPersContract, IList<HolidayBalancePair>> GetHolidayBalance(IEnumerable<ts_DataPersContract> contracts)
        {
            var grouped = contracts.GroupBy(c => c.ContractPerso.Arbeitsbereich.DienstplanArten);
            
            var data = new Dictionary<ts_DataPersContract, IList<HolidayBalancePair>>();
            foreach (var group in grouped)
            {
                data.AddRange(this.GetHolidayBalance(new KeyValuePair<ts_DataDienstplanArten, IEnumerable<ts_DataPersContract>>(group.Key, group)));
            }

            return data;
        }

        /// <summary>
        /// Works out which month's account value to read and widens the shared window for one
        /// department. Returns an empty result when no holiday account exists, or when no period of
        /// the account's year-close type contains the reference date.
        /// </summary>
        private IDictionary<ts_DataPersContract, IList<HolidayBalancePair>> GetHolidayBalance(KeyValuePair<ts_DataDienstplanArten, IEnumerable<ts_DataPersContract>> contracts)
        {
            bool woAbrechnung = false;
            //Look for Holiday
            var holidayAccount = ts_DataZeitkonten_C.GetBankHoliday();
            if (holidayAccount == null)
            {
                //no holidaybank found
                return new Dictionary<ts_DataPersContract, IList<HolidayBalancePair>>();
            }

            woAbrechnung = holidayAccount.WoAbrechnung;

            var close = contracts.Key.Periods.FirstOrDefault(p => p.YearCloseTypeId == holidayAccount.YearCloseTypeId && p.PeriodMonth.ContainsDate(this.m_date, woAbrechnung));
            if (close == null)
            {
                //no matching year closing found
                return new Dictionary<ts_DataPersContract, IList<HolidayBalancePair>>();
            }

            //get prev close
            YearMonth prevClose = close.PeriodMonth.Start;
            PeriodMonth currentClose = close.PeriodMonth;
            // The previous period is the one ending in the month just before the current one
            // starts. If it is still open, its start month supplies the balance and the window
            // reaches back to it, so its entries are counted too. Otherwise the current period
            // start is used.
            var prevCloses = contracts.Key.Periods.FirstOrDefault(n => n.YearCloseTypeId == holidayAccount.YearCloseTypeId && n.BisYearMonth == close.PeriodMonth.Start.AddMonths(-1));
            if (prevCloses != null && !prevCloses.Abgeschlossen)
            {
                prevClose = prevCloses.PeriodMonth.Start;
                if (prevCloses.PeriodMonth.Start.GetFirstDate(woAbrechnung) < this.m_minDate || this.m_minDate == ts_DateTime.BaseDatePeriod.Start)
                {
                    this.m_minDate = prevCloses.PeriodMonth.Start.GetFirstDate(woAbrechnung);
                }
            }
            else
            {
                if (currentClose.Start.GetFirstDate(woAbrechnung) < this.m_minDate || this.m_minDate == ts_DateTime.BaseDatePeriod.Start)
                {
                    this.m_minDate = currentClose.Start.GetFirstDate(woAbrechnung);
                }
            }
            // The end only moves later, e.g. a department whose period ends after the current end
            // extends the window, and an earlier end leaves it unchanged.
            if (currentClose.End.GetLastDate(woAbrechnung) > this.m_maxDate || this.m_maxDate == ts_DateTime.BaseDatePeriod.End)
            {
                this.m_maxDate = currentClose.End.GetLastDate(woAbrechnung);
            }

            return GetHolidayBalance(contracts.Value, prevClose);
        }

        /// <summary>
        /// Built from the shared bounds, so it reflects every department computed so far, or the
        /// base bounds if none was.
        /// </summary>
        public Zeitraum CompletePeriod
        {
            get
            {
                return new Zeitraum(this.m_minDate, this.m_maxDate);
            }
        }

        /// <summary>
        /// Builds each contract's pairs from the holiday account value of the given month and the
        /// roster entries. Holidays and days off inside the window are topped up with as many
        /// earlier entries as the balance says are still open. Both lists are then sorted and
        /// paired by position.
        /// </summary>
        private IDictionary<ts_DataPersContract, IList<HolidayBalancePair>> GetHolidayBalance(IEnumerable<ts_DataPersContract> contracts, YearMonth yearClosing)
        {
            var arbeitsplan = ts_DataDienstplanEintragArt_C.GetArbeitsplan();
            var data = new Dictionary<ts_DataPersContract, IList<HolidayBalancePair>>();

            // All plan entries with holiday value -1 or 1 in the window, for all contracts, are
            // read in one query and split by contract number below.
            var allHolidays = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, new DienstplanFilter(this.CompletePeriod)
            {
                Contracts = contracts,
                HolidayValues = new double[] { -1, 1 },
                DienstplanEintragArt = arbeitsplan,
                Sortby = DienstplanFilter.Sort.DatumDESC
            });

            var allHolidaysGrouped = allHolidays.ToLookup(n => n.VertragsNr);
            var balance = new ts_DataZeitkontenMonat_C(ts_evt.aktConnection, new PeriodMonth(yearClosing, yearClosing), contracts, new ts_DataZeitkonten[] { ts_DataZeitkonten_C.GetBankHoliday() }, new ts_DataZeitkontenMonat.eZmType[] { ts_DataZeitkontenMonat.eZmType.BankHoliday });
            // Everything before the window is searched for earlier entries that the balance still
            // refers to.
            var periodTaken = new Zeitraum(ts_DateTime.BaseDatePeriod.Start, this.CompletePeriod.Start.AddDays(-1));
            foreach (var contract in contracts)
            {
                var varianz = balance.Where(n => n.VertragsNr == contract.VertragsNr).Sum(n => n.Wert);
                //Detmerine balance
                double balanceUsable = 0;   
                double balanceForward = 0;
                                
                // A positive value counts open holidays and a negative one open days off. Both are
                // truncated to whole days, e.g. 2.7 gives 2 usable and -3 gives 3 forward.
                balanceUsable = varianz > 0 ? (int)Math.Abs(varianz) : 0;
                balanceForward = varianz < 0 ? (int)Math.Abs(varianz) : 0;

                //Abbau Feiertage
                var taken = allHolidaysGrouped[contract.VertragsNr].ToList();
                var takenAnwesend = taken.Where(e => e.Ft > 0).ToList();
                // The remaining entries of the window are days off.
                var takenBalance = taken.Except(takenAnwesend).ToList();

                // Determine future Holiday
                var future = new Jalbeno.DataClasses.Perso.ts_DataDienstplanEintrag[] { };
                var list = new List<HolidayBalancePair>();

                // Always zero here, so it changes no size or limit below.
                int weeklyHolidayOffset = 0;

                if (balanceUsable + weeklyHolidayOffset > 0)
                {
                    // Top limits this to as many holidays as the usable balance. Sorting descending
                    // by Datum takes the latest ones before the window.
                    var earlierHolidays = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, new DienstplanFilter(periodTaken)
                    {
                        Contract = contract,
                        HolidayValues = new double[] { 1 },
                        DienstplanEintragArt = arbeitsplan,
                        Top = (int)Math.Ceiling(balanceUsable + weeklyHolidayOffset),
                        Sortby = DienstplanFilter.Sort.DatumDESC
                    });

                    // Counts holidays that the balance includes but that were not found before the
                    // window. Example: a balance of 3, one earlier holiday found and two in the
                    // window give 2 missing slots and an array of length 5. Slots 0 and 1 stay
                    // null, and slots 2 to 4 hold the three entries by start.
                    int notAvailableCount = 0;
                    if (balanceUsable> earlierHolidays.Count)
                    {
                        notAvailableCount = (int)balanceUsable - earlierHolidays.Count;
                    }

                    // Top keeps the found earlier holidays at or below the balance, so the missing
                    // slots plus all entries fit the array.
                    future = new ts_DataDienstplanEintrag[(int)balanceUsable + takenAnwesend.Count + weeklyHolidayOffset];
                    takenAnwesend.AddRange(earlierHolidays.OrderBy(n => n.Datum));
                    takenAnwesend = takenAnwesend.OrderBy(a => a.Start).ToList();

                    for (int i = 0; i < takenAnwesend.Count; i++)
                    {
                        future[i + notAvailableCount] = takenAnwesend[i];
                    }
                }
                else
                {
                    // Without a usable balance, only the holidays inside the window are paired.
                    future = takenAnwesend.ToArray();
                }

                // Open days off from before the window are merged in and the list is sorted by
                // start, so they pair with the earliest holidays.
                if (balanceForward > 0)
                {
                    // Top limits this to as many days off as the balance carried forward. Sorting
                    // descending by Datum takes the latest ones before the window.
                    var earlierDaysOff = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, new DienstplanFilter(periodTaken)
                    {
                        Contract = contract,
                        HolidayValues = new double[] { -1 },
                        DienstplanEintragArt = arbeitsplan,
                        Top = (int)Math.Ceiling(balanceForward),
                        Sortby = DienstplanFilter.Sort.DatumDESC
                    });
                    takenBalance.AddRange(earlierDaysOff);
                    takenBalance = takenBalance.OrderBy(a=>a.Start).ToList();
                }

                // The i-th holiday is paired with the i-th day off. The longer list leaves nulls
                // on the other side.
                for (int i = 0; i < Math.Max(takenBalance.Count, future.Length); i++)
                {
                    var ft = future.Length > i ? future[i] : null;
                    // Set for every holiday slot and numbered from 1. GetHolidayOrBalance shows it
                    // only when the slot's holiday is null.
                    var ftForward = future.Length > i ? string.Format(Jalbeno.Perso.Properties.Resources.HolidayBalanceService_GetHolidayBalance_Forward, i + 1) : null;
                    var be = takenBalance.Count > i ? takenBalance[i] : null;
                    list.Add(new HolidayBalancePair
                    {
                        Holiday = ft,
                        Balance = be,
                        HolidayForward = ftForward
                    });
                }

                data.Add(contract, list);
            }           

            return data;
        }

        
    }

}
