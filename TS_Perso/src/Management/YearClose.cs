/*
 * Runs the year-end close of time accounts for department year-close records, and separately
 * calculates leave and anniversary entitlements, storing every result as a monthly time-account
 * entry. ClosePersoDepartmentYear walks the records and hands each account either to CloseAccount,
 * which calls CloseContract for each contract, or to CloseArtisticDepartmentYear. It then marks
 * the record closed and saves it. CloseAccount first zeroes earlier automatic close entries, then
 * writes each contract's carry-forward into the month after the close and, above the payout limit,
 * an offsetting entry. CalculateEntitlements writes leave and anniversary days into the first
 * month of each year close. Existing entries flagged as manual are not saved over, and a save that
 * reports failure through its error message throws an Exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Connection;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.DataClasses.Formulas.Formulas.ShiftEntryFormulas;
using Jalbeno.DataClasses.Formulas.Settings;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Einsatzplan.Summen;
using Form = System.Windows.Forms.Form;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Jalbeno.Perso.Management
{
    /// <summary>
    /// Stateless: each method loads its own contracts and time-account entries through
    /// ts_evt.aktConnection, and passes them on to the helpers it calls.
    /// </summary>
    public static class YearClose
    {
        #region public methods

        /// <summary>
        /// Closes each year-close record and returns a message with the number of closed and
        /// skipped departments. A failed save of a record throws and stops the loop, so records
        /// processed before it stay saved.
        /// </summary>
        public static string ClosePersoDepartmentYear(IEnumerable<ts_DataJahresabschluss> yearCloses, Dictionary<ts_DataZeitkonten, YearCloseAccountSetings> settings)
        {
            // Both counters cover the whole enumeration and feed the resource-formatted message
            // built after the loop.
            int closedDepartments = 0;
            int notClosedDepartments = 0;
            string text = String.Empty;
            foreach (ts_DataJahresabschluss yearclose in yearCloses)
            {
                // A department whose MAYearMonth is still before the close's end month is skipped
                // and only counted. Its accounts are not touched and it is not marked closed.
                if (yearclose.DienstplanArt.MAYearMonth < yearclose.BisYearMonth)
                {
                    notClosedDepartments++;
                    continue;
                }
                closedDepartments++;

                // Only contracts whose main department is this one and which fall in the
                // year-close period take part in the close.
                var filter = new ContractFilter
                                 {
                                     Department = yearclose.DienstplanArt,
                                     Period = yearclose.PeriodMonth.GetPeriod(false),
                                     OnlyMainDepartment = true
                                 };
                var contracts = new ts_DataPersContract_C(ts_evt.aktConnection, filter);
                // The carry-forward month is the month right after the close's end month.
                // CloseAccount loads entries from the end month through this month.
                var forwardMonth = yearclose.BisYearMonth.AddMonths(1);

                foreach (ts_DataZeitkonten account in yearclose.YearCloseType.Accounts)
                {
                    // Each account is routed by the module of the department's group. The test
                    // gives the same answer for every account of one record.
                    if (yearclose.DienstplanArt.Gruppe.Modul == ts_Module.Perso)
                    {
                        YearCloseAccountSetings setting;
                        // A Perso account with no entry in settings is skipped without error, but
                        // the record is still marked closed below.
                        if (settings.TryGetValue(account, out setting))
                        {
                            CloseAccount(yearclose, forwardMonth, contracts, account, account.Account2eSum(), setting);
                        }
                    }
                    else
                    {
                        CloseArtisticDepartmentYear(yearclose, contracts, account);
                    }
                }
                // The record is set to closed only after all its accounts are processed. The save
                // must succeed, or the Exception ends the whole run.
                yearclose.Abgeschlossen = true;
                string errMsg;
                if (!yearclose.Save(out errMsg))
                    throw new Exception(errMsg);
            }
            // The departments-closed line is always part of the result. The not-closed line is
            // added only when at least one department was skipped.
            text += string.Format(Jalbeno.Perso.Properties.Resources.YearClose_DepartmentsClosedInformation, closedDepartments);
            if (notClosedDepartments > 0)
            {
                text += Environment.NewLine + string.Format(Jalbeno.Perso.Properties.Resources.YearClose_DepartmentsNotClosedInformation, notClosedDepartments);
            }
            return text;
        }

        /// <summary>
        /// Maps the account's formula code to the roster sum type that CloseAccount totals. Any
        /// code not listed yields eSum.None, which makes CalculateSum use the stored time-account
        /// values instead.
        /// </summary>
        private static eSum Account2eSum(this ts_DataZeitkonten account)
        {
            if ((int)account.Formula == 3010) return eSum.Sum;
            if ((int)account.Formula == 1252) return eSum.OvertimeWithDeductedMinutes;
            if ((int)account.Formula == 3020) return eSum.Overtime50Percent;
            if ((int)account.Formula == 3050) return eSum.OvertimeNightduty;
            if ((int)account.Formula == 1230) return eSum.NoOvertime;
            return eSum.None;
        }

        /// <summary>
        /// Handles accounts of non-Perso departments by formula code. Code 4000 writes a count of
        /// scheduled activities into the close's end month. Code 4010 with settings writes a
        /// travel-time remainder into the month after the period. Any other code does nothing.
        /// </summary>
        public static void CloseArtisticDepartmentYear(ts_DataJahresabschluss yearClose, ts_DataPersContract_C contracts, ts_DataZeitkonten timeAccount)
        {
            if ((int) timeAccount.Formula == 4000)
            {
                // Restricts loading to automatic entries within the year-close period.
                var yearMonth = new PeriodTypens
                    {
                        PeriodMonth = yearClose.PeriodMonth,
                        Type = new[] {ts_DataZeitkontenMonat.eZmType.Automatik}
                    };

                // When the account has no CastShiftFormulaSettings, default settings decide the
                // count type.
                var settings = timeAccount.Settings as CastShiftFormulaSettings ?? new CastShiftFormulaSettings();

                // The counts cover the persons of all contracts, limited to this department and
                // its group, over the period computed with the account's WoAbrechnung flag.
                var counts = ts_DataBesetzungData_C.GetCountOfScheduledActivities(contracts.Select(n => n.Person),
                                                                                  yearClose.PeriodMonth.GetPeriod(timeAccount.WoAbrechnung),
                                                                                  countType: settings.CountType,
                                                                                  groups: new[] {yearClose.DienstplanArt.Gruppe},
                                                                                  department: yearClose.DienstplanArt);
                var timeAccounts = new ts_DataZeitkontenMonat_C(ts_evt.aktConnection,
                                                                new TimeAccountFilter
                                                                    {
                                                                        Contracts = contracts,
                                                                        TimeAccounts = new[] {timeAccount},
                                                                        PeriodMonth = new[] {yearMonth}
                                                                    });
                foreach (var contract in contracts)
                {
                    // Counts are keyed by person number, so two contracts of the same person
                    // receive the same total. A person with no count gets 0.
                    var value = counts.Where(v => v.Key == contract.PersNr).Sum(v => v.Value);

                    // One automatic entry per contract for the end month is reused. If none
                    // exists, a new one is created, and a manual entry is left unchanged.
                    var timeAccountValue = timeAccounts.FirstOrDefault(n => n.VertragsNr == contract.VertragsNr && n.YearMonth == yearClose.BisYearMonth);
                    if (timeAccountValue == null)
                    {
                        timeAccountValue = timeAccounts.GetNew();
                        timeAccountValue.Contract = contract;
                        timeAccountValue.ZmType = ts_DataZeitkontenMonat.eZmType.Automatik;
                        timeAccountValue.YearMonth = yearClose.BisYearMonth;
                        timeAccountValue.TimeAccount = timeAccount;
                    }
                    else if (timeAccountValue.IsManualEntry)
                        continue;
                    timeAccountValue.Wert = value;
                    timeAccountValue.Save();
                }
            }
            else if ((int)timeAccount.Formula == 4010 && timeAccount.Settings != null)
            {
                // This branch only runs when Settings is not null, and the direct cast requires
                // the settings to be TravelTimeSettings.
                var settings = (TravelTimeSettings)timeAccount.Settings;
                var formula = new BalancePeroidCastFormula();

                var yearMonth = yearClose.PeriodMonth;

                // With no season overlapping the period, nothing is written for this account.
                var seasons = ts_DataSpielzeit_C.GetFirstOverlappingSeasons(yearMonth.GetPeriod(timeAccount.WoAbrechnung));
                if (seasons != null)
                {
                    // The target month is the month after the period's end. The loaded entries are
                    // restricted to that month and to the TransferTravelTime type.
                    var nextMonth = yearClose.PeriodMonth.End.AddMonths(1);
                    var nextMonthPeriod = new PeriodTypens
                        {
                            PeriodMonth = new PeriodMonth(nextMonth, nextMonth),
                            Type = new[] {ts_DataZeitkontenMonat.eZmType.TransferTravelTime}
                        };
                    var timeAccounts = new ts_DataZeitkontenMonat_C(ts_evt.aktConnection,
                                                                    new TimeAccountFilter
                                                                        {
                                                                            Contracts = contracts,
                                                                            TimeAccounts = new[] {timeAccount},
                                                                            PeriodMonth = new[] { nextMonthPeriod }
                                                                        });

                    // Every contract starts with an empty cast list. The formula is then run over
                    // the period built from the season end, and its result per contract is read
                    // back through GetValue below.
                    var contractsWithCasts = contracts.ToDictionary(n => n, c => new List<ts_DataBesetzungData>());
                    formula.Calculate(new CastCountingFormulaModel
                                          {
                                              Period = new Zeitraum(seasons.Ende),
                                              ContractsWithCasts = contractsWithCasts,
                                              Department = yearClose.DienstplanArt
                                          },
                                          new BalancePeroidCastFormulaParameter
                                              {
                                                  PeriodType = PeriodType.ToDate,
                                                  UseOrchesterStart = true,
                                                  CountType = CastCountType.TripToRehearsal
                                              });

                    foreach (var contract in contracts)
                    {
                        var timeAccountValue = timeAccounts.FirstOrDefault(n => n.VertragsNr == contract.VertragsNr && n.YearMonth == nextMonth);
                        if (timeAccountValue == null)
                        {
                            timeAccountValue = timeAccounts.GetNew();
                            timeAccountValue.Contract = contract;
                            timeAccountValue.ZmType = ts_DataZeitkontenMonat.eZmType.TransferTravelTime;
                            timeAccountValue.YearMonth = nextMonth;
                            timeAccountValue.TimeAccount = timeAccount;
                        }
                        else if (timeAccountValue.IsManualEntry)
                            continue;
                        // Only the remainder after whole services is stored. For example, 130
                        // travel minutes with 60 minutes per service store 10.
                        timeAccountValue.Wert = (double) formula.GetValue(contract) % settings.NumberOfTravelMinutesAsService;
                        timeAccountValue.Save();
                    }
                }
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Closes one Perso account for all contracts of a year close. It zeroes stale automatic
        /// close entries, builds roster sums or stored totals, and then lets CloseContract write
        /// per-contract entries. All of this runs through one shared collection, so entries created
        /// for one contract are found by later lookups.
        /// </summary>
        private static void CloseAccount(ts_DataJahresabschluss yearClose, YearMonth forwardMonth, ts_DataPersContract_C contracts, ts_DataZeitkonten timeAccount, eSum closeType, YearCloseAccountSetings settings)
        {
            // In transfer mode, the transfer account is loaded alongside the account itself, so
            // the transfer-in entries of the forward month can be found and reset.
            List<ts_DataZeitkonten> timeAccounts = new List<ts_DataZeitkonten>(2) { timeAccount };
            if (settings.CloseValueMode == CloseValueMode.CalcWithForwardAndDifferentInAccount && settings.TransferInAccount != null)
            {
                timeAccounts.Add(settings.TransferInAccount);
            }
            // Loads entries of both accounts from the end month through the forward month, limited
            // to the transfer and year-closer types, and scoped to this close's contracts.
            ts_DataZeitkontenMonat_C zMonatDAL = new ts_DataZeitkontenMonat_C(ts_evt.aktConnection, new PeriodMonth(yearClose.BisYearMonth, forwardMonth), contracts, timeAccounts, new[] { ts_DataZeitkontenMonat.eZmType.TransferTravelTime, ts_DataZeitkontenMonat.eZmType.Yearcloser });

            // Resets automatic year-closer entries (sort 1) of the end month to 0 before
            // recalculating, so an earlier run of the close leaves no stale offset behind.
            foreach (var d in from n in zMonatDAL
                              where n.ZmType == ts_DataZeitkontenMonat.eZmType.Yearcloser
                                    && n.ZeitKtoNr == timeAccount.ZeitKtoNr
                                    && n.YearMonth == yearClose.BisYearMonth
                                    && n.Sort == 1
                                    && !n.IsManualEntry
                              select n)
            {
                d.Wert = 0;
                string errMsg;
                if (!d.Save(out errMsg))
                    throw new Exception(errMsg);
            }

            // The transfer-in entries (sort 0) on the transfer account in the forward month are
            // reset in the same way, but only in transfer mode.
            if (settings.CloseValueMode == CloseValueMode.CalcWithForwardAndDifferentInAccount && settings.TransferInAccount != null)
            {
                foreach (var d in from n in zMonatDAL
                                  where n.ZmType == ts_DataZeitkontenMonat.eZmType.TransferTravelTime
                                        && n.ZeitKtoNr == settings.TransferInAccount.ZeitKtoNr
                                        && n.YearMonth == forwardMonth
                                        && n.Sort == 0
                                        && !n.IsManualEntry
                                  select n)
                {
                    d.Wert = 0;
                    string errMsg;
                    if (!d.Save(out errMsg))
                        throw new Exception(errMsg);
                }
            }

            var dept = yearClose.DienstplanArt;
            var manager = new ts_DataList<ts_DataPersContract>(contracts.ToArray());
            var type = closeType;
            // Roster sums for the department are evaluated as of the last date of the close's end
            // month, using the selected sum type.
            var summen = new DienstplanSummenListe(dept, manager, type, yearClose.BisYearMonth.GetLastDate(), ts_DataDienstplanEintragArt_C.GetArbeitsplan(), false, default(YearMonth));
            Dictionary<ts_DataPersContract, double> dict = null;
            // With no roster sum type, the balance is the sum of all stored entry values of this
            // account over the whole year-close period. Passing null as the type filter includes
            // every entry type, grouped per contract.
            if (closeType == eSum.None)
            {
                var timeAccountValues = new ts_DataZeitkontenMonat_C(ts_evt.aktConnection, new PeriodMonth(yearClose.VonYearMonth, yearClose.BisYearMonth), contracts, new[] { timeAccount }, null);
                dict = timeAccountValues.GroupBy(tav => tav.Contract).ToDictionary(g => g.Key, g => g.Sum(v => v.Wert));
            }
            foreach (ts_DataPersContract contract in contracts)
            {
                CloseContract(yearClose, forwardMonth, timeAccount, closeType, settings, zMonatDAL, contract, summen, dict);
            }
        }

        /// <summary>
        /// Writes the carry-forward entry for one contract and, when the balance exceeds the payout
        /// limit, the entry that moves or removes the excess. Existing manual carry-forward entries
        /// stop all processing for that contract.
        /// </summary>
        private static void CloseContract(ts_DataJahresabschluss yearClose,
                                          YearMonth forwardMonth,
                                          ts_DataZeitkonten timeAccount,
                                          eSum closeType,
                                          YearCloseAccountSetings settings,
                                          [NotNull] ts_DataZeitkontenMonat_C zMonatDAL,
                                          [NotNull] ts_DataPersContract contract,
                                          DienstplanSummenListe sums,
                                          [CanBeNull] Dictionary<ts_DataPersContract, double> timeAccountValues)
        {
            ts_DataZeitkontenMonat forward = GetForwardForContract(forwardMonth, timeAccount, zMonatDAL, contract);
            if (forward.IsManualEntry)
                return;

            // An excess is handled only in Default mode, or in transfer mode with a transfer
            // account. In any other mode the whole balance is simply carried forward.
            var isYearountCloser = settings.CloseValueMode == CloseValueMode.Default || (settings.CloseValueMode == CloseValueMode.CalcWithForwardAndDifferentInAccount && settings.TransferInAccount != null);
            double sum = CalculateSum(closeType, contract, sums, timeAccountValues);
            // OvertimePayOut must have a value here, because .Value is read on every call. Only a
            // balance strictly above it counts as excess.
            isYearountCloser = isYearountCloser && sum > settings.OvertimePayOut.Value;

            // The carry-forward is saved before any excess entry. Example with payout 40: a sum of
            // 50 forwards 40, and a sum of 30 forwards 30.
            SetForwartValue(settings, isYearountCloser, forward, sum);
            string errMsg;
            if (!forward.Save(out errMsg))
                throw new Exception(errMsg);

            if (!isYearountCloser)
                return;

            // This branch is only reached with a transfer account set, because of the test at 267.
            // The excess of 10 from the example is written as a sort 0 entry in the forward month
            // on the transfer account, marked as coming from this account.
            if (settings.CloseValueMode == CloseValueMode.CalcWithForwardAndDifferentInAccount)
                GetOrAddMonthEntry(forwardMonth, settings.TransferInAccount, timeAccount, zMonatDAL, contract, ts_DataZeitkontenMonat.eZmType.TransferTravelTime, 0, sum - settings.OvertimePayOut.Value);
            else
                GetOrAddMonthEntry(yearClose.BisYearMonth, timeAccount, null, zMonatDAL, contract, ts_DataZeitkontenMonat.eZmType.Yearcloser, 1, (sum - settings.OvertimePayOut.Value)*-1);
        }

        #region Calculations

        #region Year Close

        /// <summary>
        /// Finds an entry by account, source account, type, month, sort and contract, creating it
        /// when none of these match. Existing manual entries receive the value in memory but are
        /// not saved.
        /// </summary>
        private static void GetOrAddMonthEntry(YearMonth month, 
                                               [NotNull]ts_DataZeitkonten timeAccount, [CanBeNull] ts_DataZeitkonten fromDifferentTimeAccount,
                                               [NotNull] ts_DataZeitkontenMonat_C zMonatDAL, 
                                               [NotNull] ts_DataPersContract contract,
                                               ts_DataZeitkontenMonat.eZmType typ,
                                               int sort,
                                               double value)
        {
            ts_DataZeitkontenMonat monthEntry = zMonatDAL.FirstOrDefault(n => n.ZeitKtoNr == timeAccount.ZeitKtoNr
                                                                              && n.FromDifferentTimeAccount == fromDifferentTimeAccount
                                                                              && n.ZmType == typ
                                                                              && n.YearMonth == month
                                                                              && n.Sort == sort
                                                                              && n.VertragsNr == contract.VertragsNr);
            if (monthEntry == null)
            {
                monthEntry = zMonatDAL.GetNew();
                monthEntry.Contract = contract;
                monthEntry.ZmType = typ;
                monthEntry.YearMonth = month;
                monthEntry.TimeAccount = timeAccount;
                monthEntry.FromDifferentTimeAccount = fromDifferentTimeAccount;
                monthEntry.Sort = sort;
            }
            monthEntry.Wert = value;
            string errMsg;
            if (!monthEntry.IsManualEntry && !monthEntry.Save(out errMsg))
                throw new Exception(errMsg);
        }

        /// <summary>
        /// Decides the carry-forward value. If the balance is above the limit, the payout limit is
        /// forwarded. If it is negative and ForwardNegativeOvertime is false, 0 is forwarded.
        /// Otherwise the balance itself is forwarded.
        /// </summary>
        private static void SetForwartValue(YearCloseAccountSetings settings, bool payOut, ts_DataZeitkontenMonat forward, double sum)
        {
            if (payOut)
            {
                forward.Wert = settings.OvertimePayOut.Value;
            }
            else if (sum < 0 && !settings.ForwardNegativeOvertime)
            {
                forward.Wert = 0;
            }
            else
            {
                forward.Wert = sum;
            }
        }

        /// <summary>
        /// Returns the balance to close. With a sum type it takes the roster sum. Otherwise it
        /// takes the contract's stored total, or 0 when there is no dictionary or the contract has
        /// no entry, since TryGetValue leaves the value at 0.
        /// </summary>
        private static double CalculateSum(eSum closeType, ts_DataPersContract contract, DienstplanSummenListe sums, Dictionary<ts_DataPersContract, double> timeAccountValues)
        {
            double sum;
            if (closeType != eSum.None)
            {
                sum = sums.GetSum(contract, closeType).Sum;
            }
            else if (timeAccountValues != null)
            {
                double value;
                timeAccountValues.TryGetValue(contract, out value);
                sum = value;
            }
            else
            {
                sum = 0;
            }
            return sum;
        }

        /// <summary>
        /// The carry-forward entry is the TransferTravelTime entry of the forward month with no
        /// source account. This separates it from the transfer-in entries that GetOrAddMonthEntry
        /// creates on the transfer account. A new entry is not saved here; CloseContract saves it.
        /// </summary>
        private static ts_DataZeitkontenMonat GetForwardForContract(YearMonth forwardMonth, ts_DataZeitkonten timeAccount, ts_DataZeitkontenMonat_C zMonatDAL, ts_DataPersContract contract)
        {
            ts_DataZeitkontenMonat forward = zMonatDAL.FirstOrDefault(n => n.ZeitKtoNr == timeAccount.ZeitKtoNr
                                                                           && !n.FromDifferentTimeAccountId.HasValue
                                                                           && n.VertragsNr == contract.VertragsNr
                                                                           && n.ZmType == ts_DataZeitkontenMonat.eZmType.TransferTravelTime
                                                                           && n.YearMonth == forwardMonth);
            if (forward == null)
            {
                forward = zMonatDAL.GetNew();
                forward.Contract = contract;
                forward.ZmType = ts_DataZeitkontenMonat.eZmType.TransferTravelTime;
                forward.YearMonth = forwardMonth;
                forward.TimeAccount = timeAccount;
            }
            return forward;
        }

        #endregion

        #region Calculate Entitlements

        /// <summary>
        /// Calculates leave days for accounts with formula code 3010 and anniversary days for code
        /// 3013, for every year close. It returns a message built from the count of contracts with
        /// a leave model and the names whose birthday was missing.
        /// </summary>
        public static string CalculateEntitlements(IEnumerable<ts_DataJahresabschluss> yearCloses)
        {
            int contractCountCalculated = 0;
            string contractNoCalculated = String.Empty;
            foreach (ts_DataJahresabschluss yearClose in yearCloses)
            {
                var filter = new ContractFilter
                {
                    Department = yearClose.DienstplanArt,
                    Period = yearClose.PeriodMonth.GetPeriod(false),
                    OnlyMainDepartment = true
                };
                // Contract details and persons are loaded up front, because the calculations read
                // ContractPerso, ContractType and person data for each contract.
                var contracts = new ts_DataPersContract_C(ts_evt.aktConnection, filter);
                contracts.LoadPersoContract();
                contracts.LoadPersonen();
                foreach (ts_DataZeitkonten account in yearClose.YearCloseType.Accounts)
                {
                    if ((int)account.Formula == 3010)
                    {
                        // Calculate holidays
                        contractCountCalculated = CalculateHoliday(yearClose, contractCountCalculated, ref contractNoCalculated, contracts, account);
                    }
                    else if ((int)account.Formula == 3013)
                    {
                        //calculate jubilees
                        CalculateAnniversaryDays(yearClose, contracts, account);
                    }
                }
            }
            // The message cases are: some contracts calculated with or without missing birthdays,
            // none calculated but birthdays missing, or nothing calculated at all.
            if (contractCountCalculated > 0)
            {
                if (!string.IsNullOrEmpty(contractNoCalculated))
                    return string.Format(Jalbeno.Perso.Properties.Resources.YearClose_HolidayDebitCalculatedForSomeEmployees, contractCountCalculated, contractNoCalculated);
                return string.Format(Jalbeno.Perso.Properties.Resources.YearClose_HolidayDebitCalculatedForAllEmployees, contractCountCalculated);
            }
            if (!string.IsNullOrEmpty(contractNoCalculated))
                return string.Format(Jalbeno.Perso.Properties.Resources.YearClose_HolidayDebitNotCalculatedMissingBirthday, contractNoCalculated);
            return Jalbeno.Perso.Properties.Resources.YearClose_HolidayDebitNotCalculatedInfo;
        }

        /// <summary>
        /// Collects anniversary days per contract. Contracts whose settings or start date are
        /// missing are listed in a check dialog, and entries are written only after the user
        /// confirms that dialog or when nothing needed checking.
        /// </summary>
        private static void CalculateAnniversaryDays(ts_DataJahresabschluss yearClose, IList<ts_DataPersContract> contracts, ts_DataZeitkonten anniversaryTimeAccount)
        {
            var jubileeDays = new Dictionary<ts_DataPersContract, double>();
            var checkObjects = new List<CheckObject<ts_DataPersContract>>();

            foreach (ts_DataPersContract contract in contracts)
            {
                // Contracts without a jubilee model, or with a model that has no tiers, are
                // skipped silently and do not appear in the dialog.
                if (contract.ContractType.JubileeModell == null || contract.ContractType.JubileeModell.Modell.Count == 0)
                    continue;

                var settings = contract.ContractType.JubileeModell.CalculationModelSettings as JubileeCalculationModelSettings;
                if (settings == null)
                {
                    checkObjects.Add(new CheckObject<ts_DataPersContract>(contract, String.Format(Jalbeno.Perso.Properties.Resources.YearClose_CalculateAnniversaryDays_CheckSettingsText, contract.ContractType.Name))
                        {
                            Messages = new List<Message>
                                {
                                    new Message(MessageType.Information, Jalbeno.Perso.Properties.Resources.YearClose_CalculateAnniversaryDays_CheckSettings_MessageText)
                                }
                        });
                    continue;
                }

                // All contracts of the same person in the same module are loaded, so the length of
                // service can span several consecutive contracts.
                var contractsOfPerson = new ts_DataPersContract_C(ts_evt.aktConnection, new ContractFilter
                {
                    Persons = new[]{ contract.Person },
                    Modul = contract.ModulGruppe.Modul,
                });
                var ordered = contractsOfPerson.OrderByDescending(c => c.Von).ToList();
                var longestActiveContract = GetFirstContractOfPerson(contract, ordered, settings);

                // No linked start date means the contract is listed as a warning in the dialog and
                // gets no days.
                if (longestActiveContract == null || longestActiveContract.Von == null)
                {
                    checkObjects.Add(new CheckObject<ts_DataPersContract>(contract, contract.PersonName.AddWithBrackets(contract.ContractPerso != null ? contract.ContractPerso.Arbeitsbereich.DienstplanArten.ShortName : String.Empty), true, new List<Message>
                        {
                            new Message(MessageType.Warning, Core.Forms.Properties.Resources.YearClose_CalculateAnniversaryDays_NoEntryDate)
                        }));
                    continue;
                }

                DateTime beginDate = longestActiveContract.Von.Value;
                // The length of service runs from the chain's start date to the first date of the
                // close's start month, as computed for the account's WoAbrechnung flag.
                double days = GetJubileeDaysByTimespan(contract.ContractType.JubileeModell, beginDate, yearClose.VonYearMonth.GetFirstDate(anniversaryTimeAccount.WoAbrechnung));
                jubileeDays.Add(contract, days);
            }

            bool closeYear = true;
            if (checkObjects.Count > 0)
            {
                // Cancelling the dialog discards all calculated days, including those of contracts
                // that had no problem.
                closeYear = ShowCheckDialog(checkObjects.Cast<ICheckObjects>().ToList());
            }

            if (!closeYear)
                return;

            if (jubileeDays.Count == 0)
                return;
            // Only entries of the Jubiläum type for this account within the year-close period are
            // loaded, so existing entries are reused instead of duplicated.
            ts_DataZeitkontenMonat_C zMonatDAL = new ts_DataZeitkontenMonat_C(ts_evt.aktConnection, new PeriodMonth(yearClose.VonYearMonth, yearClose.BisYearMonth), contracts, new[] { anniversaryTimeAccount }, new[] { ts_DataZeitkontenMonat.eZmType.Jubiläum });

            foreach (var jubilee in jubileeDays)
            {
                AddOrSetTimeAccount(anniversaryTimeAccount, jubilee.Key, jubilee.Value, String.Empty, zMonatDAL, yearClose.VonYearMonth);
            }
        }

        /// <summary>
        /// Shows the CheckDialog with given Checkobjects
        /// </summary>
        /// <returns><c>True</c> if all Checkobjects are checked, otherwise <c>False</c></returns>
        private static bool ShowCheckDialog(IList<ICheckObjects> checkObjects)
        {
            // The OK button is enabled only once every item is checked, so an OK result means the
            // user confirmed every listed contract.
            var ctrl = new ctrlCheckObjects(checkObjects)
            {
                Caption = Jalbeno.Perso.Properties.Resources.YearClose_ShowCheckDialog_Caption, 
                Text = Jalbeno.Perso.Properties.Resources.YearClose_ShowCheckDialog_Text, 
                OKTextFormat = Jalbeno.Perso.Properties.Resources.YearClose_ShowCheckDialog_OkTextFormat, 
                Description = String.Empty, 
                SetOKEnabledOnlyIfEveryChecked = true
            };
            var checkForm = new frmTaskDialogLayout(ctrl);
            return (checkForm.ShowDialog() == DialogResult.OK);
        }

        /// <summary>
        /// Returns the contract that starts the unbroken chain of the person's contracts ending
        /// with the given one, or null when a start date is missing.
        /// </summary>
        private static ts_DataPersContract GetFirstContractOfPerson(ts_DataPersContract contract, List<ts_DataPersContract> ordered, JubileeCalculationModelSettings settings)
        {
            // The list also holds the given contract itself, and that contract simply stays the
            // current link. Example with MaxDays 30: if an older contract ended 40 days before the
            // current link starts, the chain stops at the current link.
            ts_DataPersContract longestActiveContract = contract;
            if (contract.Von == null)
                return null;
            foreach (ts_DataPersContract checkContract in ordered)
            {
                if (checkContract.Von == null)
                    return null;
                if (checkContract.Von <= contract.Von)
                {
                    // Walks back through the person's earlier contracts, newest first. The chain
                    // stops once the gap is too large, that is, once the end of the older contract
                    // falls more than MaxDays before the current start date, and the last contract
                    // still linked is returned. Any contract in the list with no start date makes
                    // the whole result null.
                    if (longestActiveContract.Von.Value.AddDays(-settings.MaxDays) > checkContract.Bis)
                    { return longestActiveContract; }
                    longestActiveContract = checkContract;
                }
            }
            return longestActiveContract;
        }

        /// <summary>
        /// Writes each contract's yearly leave days into the close's start month and returns the
        /// updated count of contracts with a leave model. The age for birthday-based models is
        /// taken at the last day of the close's end month.
        /// </summary>
        private static int CalculateHoliday(ts_DataJahresabschluss yearClose, int contractCountCalculated, ref string contractNoCalculated, IList<ts_DataPersContract> contracts, ts_DataZeitkonten leaveTimeAccount)
        {
            var zMonatDAL = new ts_DataZeitkontenMonat_C(ts_evt.aktConnection, new PeriodMonth(yearClose.VonYearMonth, yearClose.VonYearMonth), contracts, new[] { leaveTimeAccount }, new[] { ts_DataZeitkontenMonat.eZmType.Jubiläum });
            DateTime preMonthLastDay = yearClose.BisYearMonth.LastDay;
            foreach (ts_DataPersContract contract in contracts)
            {
                double days = 0;
                double specialDays = 0;
                double handicappedDays = 0;

                double maxDays = 0;

                // Only the part of the contract that overlaps the year-close period counts.
                // Contracts with no overlap are skipped and not counted.
                var overlappingPeriod = contract.Period.GetOverlappingPeriod(yearClose.PeriodMonth.GetPeriod(leaveTimeAccount.WoAbrechnung));
                if (overlappingPeriod == null)
                    continue;
                int actMonth = overlappingPeriod.Value.NumMonths;

                if (contract.ContractType.UrlaubsberechnungsModell != null)
                {
                    // A contract is counted as soon as it has a leave model, even when its
                    // birthday turns out to be missing below.
                    contractCountCalculated++;
                    ts_DataUrlaubsberechnungsModell modell = contract.ContractType.UrlaubsberechnungsModell;

                    var settings = modell.CalculationModelSettings as HolidayCalculationModelSettings;
                    if (settings != null && settings.MaxDays != null)
                    {
                        maxDays = settings.MaxDays.Value;
                    }

                    // Birthday-based models pick the tier by age. Other models use the days of
                    // their first tier. With a model that needs a birthday and none recorded, the
                    // base stays 0 and the person's name is collected for the message.
                    if (modell.NeedsBirthDay)
                    {
                        if (contract.Person.PersDetails != null && contract.Person.PersDetails.Geburtsdatum != null)
                        {
                            DateTime birthday = contract.Person.PersDetails.Geburtsdatum.Value;
                            days = GetLeaveDaysByTimespan(modell, preMonthLastDay, birthday);
                        }
                        else
                            contractNoCalculated = contractNoCalculated.Add(contract.Person.Suchname, ", ");
                    }
                    else
                    {
                        days = GetLeaveJubileeDays(modell);
                    }

                    // calculate the standard days based on the months a employee has been employed in the year
                    days = GetProportionalDays(days, actMonth, 12);

                    if (contract.ContractPerso != null)
                    {
                        if (contract.ContractPerso.SpecialLeaveDays > 0)
                        {
                            // Special leave is scaled by months like the base days, then capped so
                            // the total stays within MaxDays. For example, with 28 base days, 4
                            // special days and a cap of 30, 2 special days remain. If the base
                            // alone exceeds the cap, the result is negative and is dropped by the
                            // > 0 check below.
                            specialDays = GetProportionalDays(contract.ContractPerso.SpecialLeaveDays, actMonth, 12);

                            if (maxDays > 0 && maxDays < (days + specialDays))
                            {
                                specialDays = maxDays - days;
                            }
                        }

                        // Passing 0 as roundToYear makes month >= 0 true, so handicapped leave
                        // days are always taken in full, whatever the number of months.
                        handicappedDays = GetProportionalDays(contract.ContractPerso.HandicappedLeaveDays, actMonth, 0);
                    }

                    var note = String.Empty;
                    if (specialDays > 0)
                    {
                        note = note.AddWithSpace(String.Format(Jalbeno.Perso.Properties.Resources.YearClose_SpecialLeaveDays, specialDays));
                        days += specialDays;
                    }

                    if (handicappedDays > 0)
                    {
                        note = note.Add(String.Format(Jalbeno.Perso.Properties.Resources.YearClose_HandicappedLeaveDays, handicappedDays), "/");
                        days += handicappedDays;
                    }

                    // An entry is written only for a positive total. A zero total leaves any
                    // existing entry unchanged.
                    if (days > 0)
                    {
                        AddOrSetTimeAccount(leaveTimeAccount, contract, days, note, zMonatDAL, yearClose.VonYearMonth);
                    }
                }
            }
            return contractCountCalculated;
        }

        /// <summary>
        /// Scales a yearly value to the months worked, rounding with RoundOff. A full 12 months, or
        /// at least roundToYear months, returns the value unchanged. For example, 24 days over 6
        /// months with roundToYear 12 give 12.
        /// </summary>
        private static double GetProportionalDays(double days, int month, int roundToYear)
        {
            if (month == 12 || month >= roundToYear)
                return days;
            return Rounding.RoundVal(days / 12.0 * month, RoundingRules.RoundOff);
        }

        /// <summary>
        /// Matches only by contract and account within the loaded entries. A new entry gets the
        /// Jubiläum type and the given month, while an existing manual entry is left unchanged,
        /// note included.
        /// </summary>
        private static void AddOrSetTimeAccount(ts_DataZeitkonten account, ts_DataPersContract contract, double days, string note, ts_DataZeitkontenMonat_C zMonatDAL, YearMonth yearmonth)
        {
            ts_DataZeitkontenMonat leaveEntry = zMonatDAL.FirstOrDefault(aa => aa.VertragsNr == contract.VertragsNr && aa.TimeAccount == account);
            if (leaveEntry == null)
            {
                leaveEntry = zMonatDAL.GetNew();
                leaveEntry.Contract = contract;
                leaveEntry.ZmType = ts_DataZeitkontenMonat.eZmType.Jubiläum;
                leaveEntry.YearMonth = yearmonth;
                leaveEntry.TimeAccount = account;
            }
            else if (leaveEntry.IsManualEntry)
                return;
            leaveEntry.Note = note;
            leaveEntry.Wert = days;
            string errMsg;
            if (!leaveEntry.Save(out errMsg))
                throw new Exception(errMsg);
        }

        /// <summary>
        /// Returns the days of the first tier in stored order, or 0 when the model has no tiers.
        /// </summary>
        private static int GetLeaveJubileeDays(ts_DataUrlaubsberechnungsModell modell)
        {
            if (!modell.Modell.Any())
                return 0;
            return modell.Modell.First().Tage;
        }

        /// <summary>
        /// Blends two tiers by months. Example: a start in month 3 and a period starting in month 1
        /// ten years later give yearDiff 10 and monthDiff -1, corrected to 9 and 11. With tiers of
        /// 2 days for 5 years and 3 days for 10 years, the result is 2*1/12 + 3*11/12, about 2.92,
        /// rounded with RoundUp. A missing tier contributes 0.
        /// </summary>
        public static double GetJubileeDaysByTimespan(ts_DataUrlaubsberechnungsModell modell, DateTime beginDate, DateTime periodStart)
        {
            var yearDiff = periodStart.Year - beginDate.Year;
            var monthDiff = periodStart.Month - (beginDate.Month - 1);
            if (monthDiff < 0)
            {
                yearDiff -= 1;
                monthDiff = 12 + monthDiff;
            }
            ts_DateTime.CalculateAge(periodStart, beginDate);
            var years = modell.Modell.OrderByDescending(n => n.Jahr).ToList();
            var minUrlaubsTagVorher = years.FirstOrDefault(m => yearDiff >= m.Jahr);
            var minUrlaubsTagNachher = years.FirstOrDefault(m => (yearDiff + 1) >= m.Jahr);
            var jahresurlaub = ((minUrlaubsTagVorher == null ? 0 : (double)minUrlaubsTagVorher.Tage * (12 - monthDiff) / 12)
                                + (minUrlaubsTagNachher == null ? 0 : (double)minUrlaubsTagNachher.Tage * monthDiff / 12));
            return Rounding.RoundVal(jahresurlaub, RoundingRules.RoundUp);
        }

        /// <summary>
        /// Returns the days of the highest tier whose year does not exceed the age, or 0 if no tier
        /// applies. For example, tiers at 0 and 50 years with 26 and 30 days give 30 at age 52.
        /// </summary>
        public static int GetLeaveDaysByTimespan(ts_DataUrlaubsberechnungsModell modell, DateTime asOfDate, DateTime start)
        {
            var age = ts_DateTime.CalculateAge(start, asOfDate);
            return modell.Modell.Where(modellItem => age >= modellItem.Jahr).OrderByDescending(n => n.Jahr).Select(modellItem => modellItem.Tage).FirstOrDefault();
        }

        #endregion

        #endregion

        #endregion

        #region internal classes

        /// <summary>
        /// Per-account settings for CloseAccount, passed in by ClosePersoDepartmentYear for each
        /// account. OvertimePayOut must be set before an account is closed, because CloseContract
        /// reads its value unconditionally.
        /// </summary>
        public class YearCloseAccountSetings
        {
            public YearCloseAccountSetings()
            {
                // By default negative balances are carried forward. Setting the flag to false
                // forwards 0 for them instead.
                ForwardNegativeOvertime = true;
            }

            public double? OvertimePayOut { get; set; }
            public bool ForwardNegativeOvertime { get; set; }
            public CloseValueMode CloseValueMode { get; set; }

            [CanBeNull]
            public ts_DataZeitkonten TransferInAccount { get; set; }
        }

        #endregion
    }
}
