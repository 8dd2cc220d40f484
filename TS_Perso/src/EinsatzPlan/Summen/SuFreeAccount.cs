/*
 * Computes each contract's free-day account balance in the roster sum matrix. It first builds
 * time-account corrections for the AnrechnungFreiesKonto formula. When a close period is set and
 * the evaluated period begins within or after it, it also reads the days already taken and the
 * forward values. A per-contract loop then derives the entitlement, either from weekly free days
 * or from the forward value when the contract uses roster credits. It subtracts the days taken and
 * writes sum, info text, caption and colour back into the matrix.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Connection;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso.Summen;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Einsatzplan.Summen
{
    public class SuFreeAccount : DienstplanSum
    {
        public SuFreeAccount(PeriodMonth abschluss, Zeitraum period, ts_DataDienstplanEintragArt eintragArt) : 
			base(abschluss, period, eintragArt, false)
        { }
        protected override string Caption
        {
            get { return Properties.Resources.SuTage_SuFreeAccount_Caption; }
        }


        public override void LoadData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum sumart)
        {
            MakeDictContractWithKorr(contracts, summen, sumart, ts_DataZeitkonten.eFormula.AnrechnungFreiesKonto);

            Dictionary<int, double> correctionPerPosition = null;
            // A close period whose start year is 1 skips both reads, leaving correctionPerPosition
            // null and every ValueFromDispo as GetSumOrNew provides it.
            if (m_closePeriod.Start.Year > 1)
            {
                if (Period.Start >= m_closePeriod.Start.GetFirstDate(true))
                {
                    var summenDalFreeDays = new SummenDAL(Period, contracts, m_eintragArt);
                    var dataReader = summenDalFreeDays.GetDataReader(SummenDAL.SumArt.FreeKumuliert);

                    // Each taken-days row is stored as ValueFromDispo on the contract's item,
                    // which the calculation loop below subtracts.
                    foreach (DataSum sum in dataReader)
                    {
                        ts_DataPersContract persContract = summen.GetContractByPk(sum.VertragsNr);
                        SumItem freedays = summen.GetSumOrNew(persContract, sumart);
                        freedays.ValueFromDispo = sum.Summe;
                        summen.SetSum(persContract, sumart, freedays);
                    }

                    var summenDalForward = new SummenDAL(Period, contracts, m_eintragArt);
                    var dataReaderForward = summenDalForward.GetDataReader(SummenDAL.SumArt.FreeZUebertragNaechsterMonat);
                    // The forward rows must hold each contract number at most once, because
                    // ToDictionary throws on a duplicate key.
                    correctionPerPosition = dataReaderForward.ToDictionary(sum => sum.VertragsNr,
                                                                                    sum => sum.Summe);
                }
            }


            // calculate sum
            foreach (ts_DataPersContract contract in summen.Contracts)
            {
                SumItem sumitem = summen.GetSumOrNew(contract, sumart);

                // A positive weekly free-day count enables the week-based entitlement below; zero
                // with no roster credits forces the sum to 0.
                double wocheFrei = contract.ContractType.PersoParameter.FreeDaysPerWeek;

                sumitem.Period = GetCalcPeriod(contract);

                double valueFromDB = sumitem.ValueFromDispo;

                // HasContractPerso comes first, so a contract without personnel data counts as not
                // using roster credits.
                bool useDaysOffCreditsFromDutyRosterEntries = contract.HasContractPerso
                                                              && contract.ContractPerso.IsUsingDayOffCreditsFromDutyRosterEntries;

                double value = 0.0;

                // An empty calculation period leaves value at 0, so the balance then rests only on
                // correction, forward and days taken.
                if (sumitem.Period.IsEmpty == false)
                {
                    if (wocheFrei > 0 || useDaysOffCreditsFromDutyRosterEntries)
                    {
                        if (useDaysOffCreditsFromDutyRosterEntries)
                        {
                            if (correctionPerPosition != null)
                            {
                                // TryGetValue sets value to 0 when the contract has no forward
                                // row, and the null check also leaves 0 when the reads were
                                // skipped.
                                correctionPerPosition.TryGetValue(contract.VertragsNr, out value);
                            }
                        }
                        else
                        {
                            // A period not ending on Sunday counts one extra week: if
                            // GetTotalWeeks returns 4 and the period ends on a Wednesday, value
                            // becomes 5, and with 2 free days per week the entitlement is 10.
                            value = sumitem.Period.GetTotalWeeks();

                            if (sumitem.Period.End.DayOfWeek != DayOfWeek.Sunday)
                            {
                                value++;
                            }

                            value *= wocheFrei;
                        }

                    }
                }

                // This repeats the earlier condition without the empty-period check, so an empty
                // period can still yield a nonzero balance.
                if (wocheFrei > 0 || useDaysOffCreditsFromDutyRosterEntries)
                {
                    // Example: entitlement 10, correction 1, forward 2 and 12 days taken give 10 +
                    // 1 + 2 − 12 = 1.
                    sumitem.Sum = value + sumitem.TimeAccountSum.Correction + sumitem.TimeAccountSum.Forward - valueFromDB;
                }
                else
                {
                    sumitem.Sum = 0;
                }
                // The resource string's placeholders must follow this order: entitlement, forward,
                // correction, taken, balance.
                sumitem.Info = string.Format(Properties.Resources.SuFreeAccount_Info,
                                             value,
                                             sumitem.TimeAccountSum.Forward,
                                             sumitem.TimeAccountSum.Correction,
                                             valueFromDB,
                                             sumitem.Sum);

                sumitem.Caption = Caption;
                // Only a negative balance is marked red; zero and positive balances get no colour.
                sumitem.Color = sumitem.Sum < 0 ? Color.Red : Color.Empty;
                summen.SetSum(contract, sumart, sumitem);
            }
        }

    }
}
