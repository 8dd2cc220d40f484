/*
 * Computes the remaining annual debit days per contract for the roster sum matrix. It prepares
 * time-account values for the dlAnrechnungsjahr formula and reads the days taken from the roster.
 * When that time account exists, it also totals each contract's correction entries for the close
 * period to choose a colour. A second loop over every contract subtracts the days taken from the
 * annual, correction and forward values and writes balance, info text and caption.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Connection;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso.Summen;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Einsatzplan.Summen
{
    public class SuYearDebitDays : DienstplanSum
    {
        /// <summary>
        /// Unlike the free-day columns, this one passes withForwardOfNextMonth through to the base
        /// instead of a fixed false.
        /// </summary>
        public SuYearDebitDays(PeriodMonth abschluss, Zeitraum period, ts_DataDienstplanEintragArt eintragArt,
                               bool withForwardOfNextMonth)
            : base(abschluss, period, eintragArt, withForwardOfNextMonth)
        { }
        protected override string Caption
        {
            get { return Properties.Resources.SuYearDebitDays_Caption; }
        }


        public override void LoadData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum suArt)
        {
            // A period starting in or before 1900 returns at once, leaving the matrix without any
            // entries for this sum.
            if (Period.Start.Date.Year <= 1900)  return;
		    
            MakeDictContractWithKorr(contracts, summen, suArt, ts_DataZeitkonten.eFormula.dlAnrechnungsjahr);

            var summenDAL = new SummenDAL(Period, contracts, m_eintragArt);

            List<DataSum> dataReader = summenDAL.GetDataReader(SummenDAL.SumArt.YearDebitDays);

            // When no time account exists for the formula, the dictionary stays null, and the tk
            // check below keeps every correction value at 0.
            ts_DataZeitkonten tk = ts_DataZeitkonten_C.GetTimeAccount(ts_DataZeitkonten.eFormula.dlAnrechnungsjahr);
            Dictionary<int, double> correctionPerPosition = null;
            if (tk != null)
            {
                var monatssaldo = new ts_DataZeitkontenMonat_C(ts_evt.aktConnection, m_closePeriod, contracts, new[] {tk}, ts_DataZeitkontenMonat.eZmType.Korrektur);

                // All correction entries of a contract are added up: for example, entries of 1.5
                // and 2 give 3.5.
                correctionPerPosition = monatssaldo.GroupBy(n => n.VertragsNr)
                                                .ToDictionary(n => n.Key, entries => entries.Sum(entry => entry.Wert));
            }
            foreach (DataSum sum in dataReader)
            {
                double freedays = sum.Summe; // Dienstplan
                double value = 0; // Zeitkorrektur
                double delta;
                ts_DataPersContract persContract = summen.GetContractByPk(sum.VertragsNr);
                SumItem freedaysJob = summen.GetSumOrNew(persContract, suArt);
                freedaysJob.ValueFromDispo = sum.Summe;
                if (tk != null)
                {
                    correctionPerPosition.TryGetValue(persContract.VertragsNr, out value);
                }
                // Red marks taken roster days above the summed correction, for example 3.5 − 5 =
                // −1.5; equal or lower counts stay uncoloured.
                delta = value - freedays;
                if (delta > 0)
                {
                    freedaysJob.Color = Color.Empty;
                }
                else if (delta < 0)
                {
                    freedaysJob.Color = Color.Red;
                }
                else
                {
                    freedaysJob.Color = Color.Empty;
                }
                summen.SetSum(persContract, suArt, freedaysJob);
            }

            // This loop covers every contract in the matrix, so contracts without a taken-days row
            // are also given a balance and info text.
            for (int i = 0; i < summen.Contracts.Length; ++i)
            {
                SumItem sumitem = summen.GetSumOrNew(summen.Contracts[i], suArt);

                double valueFromDB = sumitem.ValueFromDispo;

                sumitem.Period = GetCalcPeriod(summen.Contracts[i]);

                // Example: annual 20, correction 2, forward 3 and 18 days taken give 20 + 2 + 3 −
                // 18 = 7.
                sumitem.Sum = sumitem.TimeAccountSum.Annual + sumitem.TimeAccountSum.Correction + sumitem.TimeAccountSum.Forward - valueFromDB;
                // Each line pairs a resource label with a tab and a value shown with up to two
                // decimals, so 7.5 shows as "7.5" and 7 as "7".
                string info = Properties.Resources.SuZeitkonten_Demand + "\t{0:0.##}\n" +
                              Properties.Resources.SuZeitkonten_CarriedForward + "\t{1:0.##}\n" +
                              Properties.Resources.SuZeitkonten_Correction + "\t{2:0.##}\n" +
                              Properties.Resources.SuZeitkonten_Taken + "\t{3:0.##}\n" +
                              Properties.Resources.SuZeitkonten_Rest + "\t{4:0.##}";

                sumitem.Info = string.Format(info,
                                             sumitem.TimeAccountSum.Annual,
                                             sumitem.TimeAccountSum.Forward,
                                             sumitem.TimeAccountSum.Correction,
                                             valueFromDB,
                                             sumitem.Sum);

                // The colour set in the first loop is kept here, because this loop does not change
                // it.
                sumitem.Caption = Caption;
                summen.SetSum(summen.Contracts[i], suArt, sumitem);
             }
        }

    }
}
