/*
 * Computes duty roster sums for each contract over a period and stores them in a SummenMatrix, one
 * SumItem per contract and sum kind. The abstract base holds the period, the closing period and
 * the entry type, and subclasses supply LoadData and Caption. MakeDictContractWithKorr attaches
 * time-account sums to the matrix items. LoadSumData then combines each item's
 * TimeAccountSum.Forward with sums from SummenDAL, so it relies on the account sums being attached
 * first. WeekSum instead compares seven daily shift entries against the contract's regular minutes
 * and colours the difference.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.Summen;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Perso.Einsatzplan.Summen
{
    #region Dienstplan-Summen

    public abstract class DienstplanSum
    {
        #region Member variablen

        private Zeitraum m_period;
        /// <summary>
        /// Closing period. If its Start year is 1 or lower, MakeDictContractWithKorr loads no
        /// account sums.
        /// </summary>
        protected PeriodMonth m_closePeriod;
        /// <summary>
        /// Entry type that LoadSumData hands to SummenDAL to select roster rows.
        /// </summary>
        protected ts_DataDienstplanEintragArt m_eintragArt;

        #endregion

        /// <summary>
        /// Caption that LoadSumData and WeekSum copy onto each SumItem they fill.
        /// </summary>
        protected abstract string Caption { get;}

        /// <summary>
        /// Fills summen with values of kind sumart for the given contracts; each subclass chooses
        /// its own source of data.
        /// </summary>
        public abstract void LoadData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum sumart);

        /// <summary>
        /// Handed to GetSummenList only when the closing period starts no later than the period's
        /// last month.
        /// </summary>
        private readonly bool m_withForwardOfNextMonth;

        #region Konstruktoren


        /// <summary>
        /// Initializes a new instance of the <see cref="DienstplanSum"/> class.
        /// </summary>
        /// <param name="abschluss">Abschluss-Zeitraum</param>
        /// <param name="period">The period.</param>
        /// <param name="eintragArt">Dienstplan-Eintrags-Art</param>
        /// <param name="withForwardOfNextMonth">if set to <c>true</c> [with forward of next month].</param>
        public DienstplanSum(PeriodMonth abschluss, Zeitraum period, ts_DataDienstplanEintragArt eintragArt, bool withForwardOfNextMonth)
        {
            m_period = period;
            m_eintragArt = eintragArt;
            m_closePeriod = abschluss;
            m_withForwardOfNextMonth = withForwardOfNextMonth;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Zugriff auf den Brechnungszeitraum
        /// </summary>
        public Zeitraum Period
        {
            get { return m_period; }
            set { m_period = value; }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Ermittelt den validen Zeitraum für einen Vertrag
        /// </summary>
        /// <param name="contract"></param>
        /// <returns></returns>
        protected Zeitraum GetCalcPeriod(ts_DataPersContract contract)
        {
            // Starts from a copy of Period and clips it to the contract's start and end dates. If
            // the contract begins after the period or ends on or before its start, it returns an
            // empty Zeitraum. Example: for a period of 1–31 March and a contract from 10 to 20
            // March, the result is 10–20 March.
            Zeitraum period = new Zeitraum(Period.Start, Period.End);

            if (contract.Von != null && contract.Von.Value > Period.Start)
            {
                // Uses <=, so a contract that begins on the period's last day still gets a one-day
                // period.
                if (contract.Von.Value <= period.End) // Einsatz-Start-Tag - im zu verrechneden Zeitraum
                    period = new Zeitraum(contract.Von.Value, period.End);
                else
                    return new Zeitraum(); // Er war noch nicht da
            }

            if (contract.Bis != null && contract.Bis.Value < Period.End)
            {
                // Uses a strict comparison, so a contract that ends exactly on the clipped start
                // counts as gone and yields an empty period.
                if (period.Start < contract.Bis.Value)
                    period = new Zeitraum(period.Start, contract.Bis.Value);
                else
                    return new Zeitraum(); // er ist nicht mehr da..
            }

            return period;
        }

        /// <summary>
        /// Erstellt die Dicitonary (Vertrag, Gesamt) zur Berechnung would/offday etc.
        /// </summary>
        /// <param name="contracts"></param>
        /// <param name="summen"></param>
        /// <param name="suArt"></param>
        /// <param name="formel"></param>
        protected void MakeDictContractWithKorr(ts_DataPersContract[] contracts, SummenMatrix summen, eSum suArt, ts_DataZeitkonten.eFormula formel)
        {
            // Takes from the basic cache only the time accounts whose Formula equals formel, then
            // delegates to the private overload.
            var timeAccounts = ts_evt.BasicCache.GetData_C<ts_DataZeitkonten_C>(ts_BasicData.Zeitkonten)
                                             .Where(n => n.Formula == formel);

            MakeDictContractWithKorr(contracts, summen, suArt, timeAccounts);
        }

        /// <summary>
        /// Erstellt die Dicitonary (Vertrag, Gesamt) zur Berechnung would/offday etc.
        /// </summary>
        private void MakeDictContractWithKorr(IEnumerable<ts_DataPersContract> contracts, SummenMatrix summen, eSum suArt, IEnumerable<ts_DataZeitkonten> timeAccounts)
        {
            // Korrekturen einlesen
            YearMonth abchlussStart = m_closePeriod.Start;
            // Without a usable closing period the method returns at once and leaves the matrix
            // unchanged.
            if (abchlussStart.Year <= 1)
                return;

            // Month of the period end, or default(YearMonth) when the end year is 1900 or earlier.
            // For example, a period ending in May gives that year and May.
            YearMonth lastShiftPeriod = Period.End.Year > 1900 ? new YearMonth(Period.End.Year, Period.End.Month) : default(YearMonth);

            IList<ts_DataZeitkontenMonat_C.TimeAccountSum> sums;

            // If the closing period starts after the period's last month, only forward balances
            // are read. Otherwise sums run from the closing start up to that last month.
            if (m_closePeriod.Start > lastShiftPeriod)
                sums = ts_DataZeitkontenMonat_C.GetSummenListForward(ts_evt.aktConnection, m_closePeriod, contracts, timeAccounts);
            else
                sums = ts_DataZeitkontenMonat_C.GetSummenList(ts_evt.aktConnection,
                                                              new PeriodMonth(m_closePeriod.Start, lastShiftPeriod),
                                                              m_closePeriod, m_withForwardOfNextMonth, contracts, timeAccounts);

            // Each returned sum replaces the contract's item for suArt: the TimeAccountSum is
            // attached and Sum is set from it. The contract is found by ContractID within the
            // matrix.
            foreach (ts_DataZeitkontenMonat_C.TimeAccountSum sum in sums)
            {
                SumItem item = summen.GetSumOrNew(summen.GetContractByPk(sum.ContractID), suArt);
                item.TimeAccountSum = sum;
                item.Sum = sum.Sum;
                summen.SetSum(summen.GetContractByPk(sum.ContractID), suArt, item);
            }
        }

        /// <summary>
        /// Same as the five-argument overload with negate set to false.
        /// </summary>
        protected void LoadSumData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum sumart, SummenDAL.SumArt artDAL)
        {
            LoadSumData(summen, contracts, sumart, artDAL, false);
        }

        protected void LoadSumData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum sumart, SummenDAL.SumArt artDAL, bool negate)
        {
            // Does nothing when the period start year is 1900 or earlier.
            if (Period.Start.Year > 1900)
            {
                // Week count of Period from GetTotalWeeks; it serves as the baseline when negate
                // is set.
                int totalWorkingTime = Period.GetTotalWeeks();

                // First pass: every contract already in the matrix gets a starting value, so
                // contracts without DAL rows still show a sum. That value is the forward balance,
                // or weeks plus forward when negate is set. It needs TimeAccountSum to be attached
                // already.
                foreach (ts_DataPersContract contract in summen.Contracts)
                {
                    SumItem item = summen.GetSumOrNew(contract, sumart);
                    item.Period = m_period;
                    item.Caption = Caption;

                    if (negate)
                    {
                        item.Sum = totalWorkingTime + item.TimeAccountSum.Forward;
                        item.Info = Properties.Resources.DienstplanSum_WeeksInfoText + "\t" + totalWorkingTime;
                    }
                    else
                        item.Sum = item.TimeAccountSum.Forward;

                    summen.SetSum(contract, sumart, item);
                }

                // Second pass: the sums from SummenDAL overwrite the starting values, but only for
                // contracts that returned rows.
                SummenDAL dal = new SummenDAL(Period, contracts, m_eintragArt);
                List<DataSum> sumList = dal.GetDataReader(artDAL);

                foreach (DataSum sum in sumList)
                {
                    ts_DataPersContract contract = summen.GetContractByPk(sum.VertragsNr);
                    SumItem item = summen.GetSumOrNew(contract, sumart);

                    if (negate)
                    {
                        // With negate, the DAL sum is subtracted from the week count. Example: 4
                        // weeks, sum 1 and forward 2 give 5.
                        item.Sum = totalWorkingTime - sum.Summe + item.TimeAccountSum.Forward;
                    }
                    else
                    {
                        item.Sum = sum.Summe + item.TimeAccountSum.Forward;
                    }

                    summen.SetSum(contract, sumart, item);
                }
            }
        }

        public static string GetShortSumDescription(eSum su)
        {
            return su.ConvertToString();
        }

        /// <summary>
        /// Returns CompensationWeeks from the free-day account's settings, or 2 when there is no
        /// free-day account or no settings. The settings object must be a FreeSettings, otherwise
        /// the cast throws.
        /// </summary>
        public static int FreeDayWeeks()
        {
            int freeCompensationWeeks = 2;

            ts_DataZeitkonten freeDay = ts_DataZeitkonten_C.GetFreeDay();
            if (freeDay != null && freeDay.Settings != null)
                freeCompensationWeeks = ((FreeSettings) freeDay.Settings).CompensationWeeks;
            return freeCompensationWeeks;
        }

        public static string GetSumDescription(eSum su)
        {
            // Maps each sum kind to its localized description; any kind not listed returns an
            // empty string.
            switch (su)
            {
                case eSum.MoAz:
                    return Properties.Resources.DienstplanSum_MoAz_Description;
                case eSum.WoAz:
                    return Properties.Resources.DienstplanSum_WoAz_Description;
                case eSum.JahrAz:
                    return Properties.Resources.DienstplanSum_JahrAz_Description;
                case eSum.Urlaub:
                    return Properties.Resources.DienstplanSum_Urlaub_Description;
                case eSum.SaTage:
                    return Properties.Resources.DienstplanSum_SaTage_Description;
                case eSum.SoTage:
                    return Properties.Resources.DienstplanSum_SoTage_Description;
                case eSum.WorkSo:
                    return Properties.Resources.DienstplanSum_WorkSo_Description;
                case eSum.Wochenende:
                    return Properties.Resources.DienstplanSum_Wochenende_Description;
                case eSum.Fruehschicht:
                    return Properties.Resources.DienstplanSum_Fruehschicht_Description;
                case eSum.Mittelschichten:
                    return Properties.Resources.DienstplanSum_Mittelschichten_Description;
                case eSum.Spaetschichten:
                    return Properties.Resources.DienstplanSum_Spaetschichten_Description;
                case eSum.Nachtschichten:
                    return Properties.Resources.DienstplanSum_Nachtschichten_Description;
                case eSum.FruehschichtvH:
                    return Properties.Resources.DienstplanSum_FruehschichtvH_Description;
                case eSum.MittelschichtvH:
                    return Properties.Resources.DienstplanSum_MittelschichtvH_Description;
                case eSum.SpaetschichtenvH:
                    return Properties.Resources.DienstplanSum_SpaetschichtenvH_Description;
                case eSum.NachtschichtenvH:
                    return Properties.Resources.DienstplanSum_NachtschichtenvH_Description;
                case eSum.AzDoppelWoche:
                    return Properties.Resources.DienstplanSum_AzDoppelWoche_Description;
                case eSum.GeteilterDienstDW:
                    // Only this description is a format string; it is filled with the fixed value
                    // 2.
                    return string.Format(Properties.Resources.DienstplanSum_GeteilterDienstDW_Description, 2);
                case eSum.Feiertage:
                    return Properties.Resources.DienstplanSum_Feiertage_Description;
                case eSum.AktUrlaub:
                    return Properties.Resources.DienstplanSum_AktUrlaub_Description;
                case eSum.ShortFree:
                    return Properties.Resources.DienstplanSum_ShortFree_Description;
                case eSum.FreieTage:
                    return Properties.Resources.DienstplanSum_FreieTage_Description;
                case eSum.PlusMinus:
                    return Properties.Resources.DienstplanSum_PlusMinus_Description;
                case eSum.Doppeldienste:
                    return Properties.Resources.DienstplanSum_Doppeldienste_Description;
                case eSum.Dreiteiler:
                    return Properties.Resources.DienstplanSum_Dreiteiler_Description;
                case eSum.Jubilee:
                    return Properties.Resources.DienstplanSum_Jubilee_Description;
                case eSum.AKDaysBerlin:
                    return Properties.Resources.DienstplanSum_AKDaysBerlin_Description;
                case eSum.YearDebitDays:
                    return Properties.Resources.DienstplanSum_YearDebitDays_Description;
                case eSum.YearDebitHours:
                    return Properties.Resources.DienstplanSum_YearDebitHours_Description;
                default:
                    return string.Empty;
            }
        }

        #endregion
    }

    #endregion

    #region Wochen Dienstplansumme

    /// <summary>
    /// Weekly working-time sum. It shows the actual hours and marks how far they lie from the
    /// regular minutes.
    /// </summary>
    public class WeekSum : DienstplanSum
    {
        /// <summary>
        /// Needs at least seven entries, indexed by day offset from Period.Start; a shorter array
        /// makes LoadData throw.
        /// </summary>
        private readonly IDataDienstplanEintrag[] m_shiftEntrys;

        public WeekSum(PeriodMonth abschluss, Zeitraum period, ts_DataDienstplanEintragArt eintragArt,
                        IDataDienstplanEintrag[] shiftEntrys)
            : base(abschluss, period, eintragArt, false)
        {
            m_shiftEntrys = shiftEntrys;
        }

        public override void LoadData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum suArt)
        {
            // Skips all work when the period start year is 1900 or earlier.
            if (Period.Start.Date.Year <= 1900)
                return;

            // All contracts share the same seven entries; only the fallback minutes for empty days
            // differ per contract.
            foreach (ts_DataPersContract contract in contracts)
            {
                int reg = 0;
                int actual = 0;
                
                // Index i is the day offset from Period.Start. Empty or null days count the
                // contract's regular minutes for that date and add nothing to actual.
                for (int i = 0; i < 7; i++)
                {
                    IDataDienstplanEintrag item = m_shiftEntrys[i];
                    if (item == null || item.IsEmpty) //Wenn nichts eingetragen ist, Identisch belassen
                        reg += contract.ContractPerso.WorkingMinutesByDate(Period.Start.AddDays(i));
                    else
                    {
                        reg += item.RegularWorkingTimeMinutes;
                        actual += item.TotalWorkingMinutes;
                    }
                }

                // Sum holds only the actual hours converted from minutes; regular time appears
                // only in Info.
                SumItem sumItem = new SumItem
                    {
                        Caption = Caption,
                        Period = Period,
                        Sum = ts_Convert.Minutes2Hour(actual)
                    };
                // A positive difference means more than regular time. Example: reg 2400 and actual
                // 2520 give +120 minutes, coloured red; a negative difference leaves no colour;
                // exactly 0 is green.
                int act = (actual - reg);
                sumItem.Info = Properties.Resources.SuAz_Debit + "\t" + reg.ToHourString() + "\n" +
                             Properties.Resources.SuAZ_Actual + "\t" + actual.ToHourString() + "\n\n" +
                             "+/-:\t" + act.ToHourString();

                if (act > 0)
                    sumItem.Color = Color.Red;
                else
                    sumItem.Color = act < 0 ? Color.Empty : Color.Green;

                summen.SetSum(contract, suArt, sumItem);
            }
        }

        protected override string Caption
        {
            get { return Properties.Resources.SuAZ_Caption; }
        }
    }

    #endregion
}
