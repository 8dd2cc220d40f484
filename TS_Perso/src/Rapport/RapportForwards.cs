/*
 * Computes the carry-forward values that report columns show for each contract as of the end of
 * the month before the report month. GetRepportForwards reads every column of the given reports to
 * build a set of eSum flags, so only the sums actually needed are requested. It then builds one
 * DienstplanSummenListe per plan type and loads monthly time-account sums for each year-close
 * type. At a quarter's end it also prepares per-contract quarter objects. GetForward then picks a
 * sum by the account's formula, or falls back to the loaded time-account sums, which it caches per
 * contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.Summen;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Einsatzplan.Summen;
using ZeitKonotMonatSumme = Jalbeno.DataClasses.Perso.ts_DataZeitkontenMonat_C.ZeitKonotMonatSumme;

namespace Jalbeno.Perso.Rapport {
    public class RapportForwards {
        /// <summary>
        /// Monthly time-account rows for all contracts and all year-close types together;
        /// GetForward filters them by contract number and account number.
        /// </summary>
        private readonly IEnumerable<ZeitKonotMonatSumme> m_timeAccountSum;
        /// <summary>
        /// Keyed by the plan type of the contract's Arbeitsbereich; GetForward indexes it directly,
        /// so a contract whose plan type had no entry at construction raises KeyNotFoundException.
        /// </summary>
        private readonly IDictionary<ts_DataDienstplanArten, DienstplanSummenListe> m_forward;
        /// <summary>
        /// Outer key is the Qzur or Qaus account; when both exist they map to the same inner
        /// dictionary instance.
        /// </summary>
        private readonly IDictionary<ts_DataZeitkonten, IDictionary<ts_DataPersContract, object>> m_calculationgInfoforwards;
        /// <summary>
        /// Filled lazily by GetForward, one entry per contract on its first fallback lookup, so
        /// GetForward mutates this instance.
        /// </summary>
        private readonly IDictionary<ts_DataPersContract, IList<ZeitKonotMonatSumme>> m_timeAccountDictPerContract = new Dictionary<ts_DataPersContract, IList<ZeitKonotMonatSumme>>();

        private RapportForwards(IEnumerable<ZeitKonotMonatSumme> timeAccountSum, IDictionary<ts_DataDienstplanArten, DienstplanSummenListe> forward, IDictionary<ts_DataZeitkonten, IDictionary<ts_DataPersContract, object>> calculationgInfoforwards) {
            m_calculationgInfoforwards = calculationgInfoforwards;
            m_timeAccountSum = timeAccountSum;
            m_forward = forward;
        }

        public static RapportForwards GetRepportForwards([NotNull] IEnumerable<ts_DataPersContract> contracts, IList<ts_DataRapport> raports, YearMonth yearMonth, bool forwardIfLastDayOfPeriod) {
            Requires.NotNull(contracts, "contracts");

            var quertalForwards = new Dictionary<ts_DataZeitkonten, IDictionary<ts_DataPersContract, object>>();
            // Flattens the columns of all reports so that the flag checks below see every column
            // at once.
            var rapportSpalte = raports.SelectMany(n => n.RapportSpalte).ToList();
            var forwardAccounts = rapportSpalte.Select(n => n.Zeitkonto).Distinct().ToList();
            // NumberVaction is always requested because GetForward reads it for FT_geleistet
            // without any matching flag condition.
            eSum eFlags = eSum.NumberVaction;


            // Most flags are added only for a column that shows a forward with the matching
            // formula, which limits what DienstplanSummenListe has to calculate.
            if (rapportSpalte.Any(n => n.ShowForward && n.Zeitkonto.Formula == ts_DataZeitkonten.eFormula.UeberStund))
                eFlags = (eSum)eFlags.SetFlagg(eSum.ArbeitsplanSumme);
            if (raports.Any(n => n.ShowHoildayBalanceInfo) || rapportSpalte.Any(n => n.ShowForward && n.Zeitkonto.Formula == ts_DataZeitkonten.eFormula.Ferienlohn))
                eFlags = (eSum)eFlags.SetFlagg(eSum.HolidayPaybackVaction);

            if (raports.Any(n => n.FreieTage) || rapportSpalte.Any(n => n.ShowForward && n.Zeitkonto.Formula == ts_DataZeitkonten.eFormula.FT_geschuldet))
                eFlags = (eSum)eFlags.SetFlagg(eSum.FT_geschuldet);

            if (rapportSpalte.Any(n => n.ShowForward && n.Zeitkonto.Formula == ts_DataZeitkonten.eFormula.Normaleinsatz))
                eFlags = (eSum)eFlags.SetFlagg(eSum.SimpelServiceSum);

            if (rapportSpalte.Any(n => n.ShowForward && n.Zeitkonto.Formula == ts_DataZeitkonten.eFormula.Dienstzeit))
                eFlags = (eSum)eFlags.SetFlagg(eSum.WorkingTimeSum);

            if (rapportSpalte.Any(n => n.ShowForward && n.Zeitkonto.Formula == ts_DataZeitkonten.eFormula.Einsaetze_Zu_Min_30))
                eFlags = (eSum)eFlags.SetFlagg(eSum.MinutesForShortServices);

            // Both shift variants are requested, even without ShowForward, because the choice
            // between them depends on the account's ShiftsPerDay setting, which GetForward reads
            // later.
            if (rapportSpalte.Any(n => n.Zeitkonto.Formula == ts_DataZeitkonten.eFormula.Wochenendzulage)) {
                eFlags = (eSum)eFlags.SetFlagg(eSum.ShiftsPerDayThree);
                eFlags = (eSum)eFlags.SetFlagg(eSum.ShiftsPerDay);
            }


            if (rapportSpalte.Any(n => n.Zeitkonto.Formula == ts_DataZeitkonten.eFormula.WochenendzulageWochenendeImPeriode))
                eFlags = (eSum)eFlags.SetFlagg(eSum.WorkedSundays);


            var forwards = new Dictionary<ts_DataDienstplanArten, DienstplanSummenListe>();
            IList<ZeitKonotMonatSumme> timeAccountSum = new List<ZeitKonotMonatSumme>();

            foreach (var g in contracts.GroupBy(n => n.ContractPerso.Arbeitsbereich.DienstplanArten)) {
                var contraforwardContractslist = new ts_DataList<ts_DataPersContract>(g.ToArray());
                // The key date is the day before the report month's first day, so the sums cover
                // everything up to the end of the previous month.
                var summenListe = new DienstplanSummenListe(g.Key, contraforwardContractslist, eFlags, yearMonth.GetFirstDate().AddDays(-1), ts_DataDienstplanEintragArt_C.GetArbeitsplan(), forwardIfLastDayOfPeriod);
                forwards.Add(g.Key, summenListe);

                foreach (ts_DataYearCloseType timeAccountTemplate in ts_evt.BasicCache.GetData_C<ts_DataYearCloseType_C>(ts_BasicData.YearCloseType)) {
                    var pm = summenListe.ColosePeriods[timeAccountTemplate];
                    // Example: for a report month of March and a period starting in January, the
                    // end is February. If the period starts in March itself, the end is set to
                    // January 1900, which is before the start.
                    pm.End = pm.Start == yearMonth ? new YearMonth(1900, 1) : yearMonth.AddMonths(-1);
                    var timeLost = ts_DataZeitkontenMonat_C.LoadZeitkonten(pm, contraforwardContractslist.Array, timeAccountTemplate.Accounts);
                    // Rows from every year-close type and every plan type are added to one shared
                    // list.
                    timeAccountSum.AddRange(timeLost);
                }
            }



            if (yearMonth.IsEndOfQuartal) {
                var uebergBehalt = forwardAccounts.FirstOrDefault(n => n.Formula == ts_DataZeitkonten.eFormula.QuartalsWeise);
                var zurq = forwardAccounts.FirstOrDefault(n => n.Formula == ts_DataZeitkonten.eFormula.Qzur);
                var weggq = forwardAccounts.FirstOrDefault(n => n.Formula == ts_DataZeitkonten.eFormula.Qaus);
                // Quarter data is built only when the columns include a QuartalsWeise account
                // together with a Qzur or Qaus account.
                if (uebergBehalt != null && (zurq != null || weggq != null)) {
                    var us = new Dictionary<ts_DataPersContract, object>(contracts.Count());
                    // Covers three months; for example, a report month of June gives April through
                    // June.
                    var forwardPeriod = new PeriodMonth(yearMonth.AddMonths(-2), yearMonth);
                    var oberbehaltsKonten = ts_DataZeitkontenMonat_C.LoadZeitkonten(forwardPeriod, contracts, new[] { uebergBehalt });
                    // Requires one row per contract number, because a duplicate makes ToDictionary
                    // throw.
                    var oberbehaltsDict = oberbehaltsKonten.ToDictionary(n => n.VertragsNr);
                    // The period is taken with the WoAbrechnung of zurq if it is present,
                    // otherwise with that of weggq.
                    var summenDAL = new SummenDAL(forwardPeriod.GetPeriod((zurq ?? weggq).WoAbrechnung), contracts, ts_DataDienstplanEintragArt_C.GetArbeitsplan());
                    var dataSums = summenDAL.GetDataReader(SummenDAL.SumArt.NormalServices).ToDictionary(n => n.VertragsNr);

                    foreach (var contract in contracts) {
                        var quertalsVortrag = new QuertalyForwards();
                        ZeitKonotMonatSumme zeitkontoergbahl;
                        if (oberbehaltsDict.TryGetValue(contract.VertragsNr, out zeitkontoergbahl))
                            quertalsVortrag.MonthlyPaidOutMinutes = zeitkontoergbahl.Wert.Hour2Int();
                        DataSum dataSum;
                        if (dataSums.TryGetValue(contract.VertragsNr, out dataSum))
                            quertalsVortrag.QuartalWorkingMinutes = (int) dataSum.Summe;
                        us.Add(contract, quertalsVortrag);
                    }
                    if (zurq != null)
                        quertalForwards.Add(zurq, us);
                    if (weggq != null)
                        quertalForwards.Add(weggq, us);
                }
            }
            return new RapportForwards(timeAccountSum, forwards, quertalForwards);
        }

        /// <summary>
        /// Returns null when the account has no quarter data or the contract has no entry under it.
        /// </summary>
        public object GetCalculationgInfoforwards([NotNull] ts_DataPersContract contract, [NotNull] ts_DataZeitkonten account) {
            Requires.NotNull(contract, "contract");
            Requires.NotNull(account, "account");
            IDictionary<ts_DataPersContract, object> dict;
            object retObj;
            return m_calculationgInfoforwards.TryGetValue(account, out dict) && dict.TryGetValue(contract, out retObj) ? retObj : null;
        }

        public double GetForward([NotNull] ts_DataPersContract contract, [NotNull] ts_DataZeitkonten account) {
            Requires.NotNull(contract, "contract");
            Requires.NotNull(account, "account");

            // A missing summary map makes every forward zero.
            if (m_forward == null)
                return 0;

            var summenListe = m_forward[contract.ContractPerso.Arbeitsbereich.DienstplanArten];
            // Each formula branch below returns the Sum of the eSum that the factory requested for
            // that formula.
            if (account.Formula == ts_DataZeitkonten.eFormula.FT_geleistet) {
                var fta = summenListe.GetSum(contract, eSum.NumberVaction);
                return fta.Sum;
            }
            if (account.Formula == ts_DataZeitkonten.eFormula.UeberStund) {
                var arbvorspa = summenListe.GetSum(contract, eSum.ArbeitsplanSumme);
                return arbvorspa.Sum;
            }
            if (account.Formula == ts_DataZeitkonten.eFormula.Normaleinsatz) {
                var normalServices = summenListe.GetSum(contract, eSum.SimpelServiceSum);
                return normalServices.Sum;
            }
            if (account.Formula == ts_DataZeitkonten.eFormula.Ferienlohn) {
                var tagesdiab = summenListe.GetSum(contract, eSum.HolidayPaybackVaction);
                return tagesdiab.Sum;
            }
            if (account.Formula == ts_DataZeitkonten.eFormula.Dienstzeit) {
                var workingTime = summenListe.GetSum(contract, eSum.WorkingTimeSum);
                return workingTime.Sum;
            }
            if (account.Formula == ts_DataZeitkonten.eFormula.Einsaetze_Zu_Min_30) {
                var shortServices = summenListe.GetSum(contract, eSum.MinutesForShortServices);
                return shortServices.Sum;
            }
            if (account.Formula == ts_DataZeitkonten.eFormula.FT_geschuldet) {
                var numvAcation = summenListe.GetSum(contract, eSum.FT_geschuldet);
                return numvAcation.Sum;
            }
            // Uses the three-shift sum only when ShiftsPerDay is 3. Without settings, or with
            // ExtraBonusFrom not above zero, the code falls through to the time-account sums.
            if (account.Formula == ts_DataZeitkonten.eFormula.Wochenendzulage) {
                var shiftSettings = account.Settings as ShiftsPerDayBonusSettings;
                if (shiftSettings != null && shiftSettings.ExtraBonusFrom > 0) {
                    var shifts = summenListe.GetSum(contract, shiftSettings.ShiftsPerDay == 3 ? eSum.ShiftsPerDayThree : eSum.ShiftsPerDay);
                    return shifts.Sum;
                }
            }
            else if (account.Formula == ts_DataZeitkonten.eFormula.WochenendzulageWochenendeImPeriode) {
                // Only a positive WorkSundaysInPeriod returns the worked-Sundays sum; otherwise
                // the code falls through to the time-account lookup.
                var s = account.Settings as WorkAtSundayBonusSettings;
                if (s != null && s.WorkSundaysInPeriod > 0)
                    return summenListe.GetSum(contract, eSum.WorkedSundays).Sum;
            }
            if (m_timeAccountSum != null) {
                // The first lookup for a contract filters the shared list once, and later calls
                // reuse that result.
                if (!m_timeAccountDictPerContract.ContainsKey(contract))
                    m_timeAccountDictPerContract.Add(contract, m_timeAccountSum.Where(n => n.VertragsNr == contract.VertragsNr).ToList());

                // Adds Wert over all year-close periods for this account; for example, rows of 1.5
                // and 2 give 3.5, and no matching row gives 0.
                return m_timeAccountDictPerContract[contract].Where(n => n.TimeAccountId == account.ZeitKtoNr).Sum(n => n.Wert);
            }

            // Reached only when no time-account list was supplied.
            return 0;
        }
    }
}
