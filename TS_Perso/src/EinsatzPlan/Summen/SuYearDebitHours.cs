/*
 * Computes, for each contract, the hours left on its yearly time account in a roster total matrix.
 * LoadData first loads the time-account values through MakeDictContractWithKorr, then, for periods
 * after 1900, reads the roster sums, converts them through Minutes2Hour, stores them as
 * ValueFromDispo and colours a cell red when the close-period correction is below them. A second
 * pass over every contract derives the remainder and a tab-separated info text. That pass has to
 * run after the first one, because it reads the ValueFromDispo values the first one stored.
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
    public class SuYearDebitHours : DienstplanSum
    {
        /// <summary>
        /// withForwardOfNextMonth is passed to the base class unchanged.
        /// </summary>
        public SuYearDebitHours(PeriodMonth abschluss, Zeitraum period, ts_DataDienstplanEintragArt eintragArt,
                                bool withForwardOfNextMonth)
            : base(abschluss, period, eintragArt, withForwardOfNextMonth)
        { }
        protected override string Caption
        {
            get { return Properties.Resources.SuYearDebitHours_Caption; }
        }

        public override void LoadData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum suArt)
        {
            // Corrections load before the year check, so the remainder rows below still appear for
            // periods in or before 1900.
            MakeDictContractWithKorr(contracts, summen, suArt, ts_DataZeitkonten.eFormula.dlAnrechnungsZeitjahr);

		    if (Period.Start.Date.Year > 1900)
            {
                var   summenDAL = new SummenDAL(Period, contracts, m_eintragArt);

                // GetDataReader is called here without a SumArt argument.
                List<DataSum> dataReader = summenDAL.GetDataReader();

                ts_DataZeitkonten tk = ts_DataZeitkonten_C.GetTimeAccount(ts_DataZeitkonten.eFormula.dlAnrechnungsZeitjahr);
                Dictionary<int, double> correctionPerPosition = null;
                // correctionPerPosition stays null without a dlAnrechnungsZeitjahr account, and
                // each lookup below checks tk the same way.
                if (tk != null)
                {
                    // Correction entries are read for the close period m_closePeriod, not for
                    // Period, and only for this one account.
                    var monatssaldo = new ts_DataZeitkontenMonat_C(ts_evt.aktConnection, m_closePeriod, contracts, new[] { tk }, ts_DataZeitkontenMonat.eZmType.Korrektur);

                    // Several correction entries for one contract in the close period are added
                    // together.
                    correctionPerPosition = monatssaldo.GroupBy(n => n.VertragsNr)
                                                    .ToDictionary(n => n.Key, entries => entries.Sum(entry => entry.Wert));
                }
                foreach (DataSum sum in dataReader)
                {
                    // The cast to int drops any fraction of sum.Summe before Minutes2Hour.
                    // ValueFromDispo holds the converted value, so the remainder below shares its
                    // unit.
                    double freedays = Jalbeno.Framework.Tools.ts_Convert.Minutes2Hour((int) sum.Summe); // Dienstplan
                    double value = 0; // Zeitkorrektur
                    double delta;
                    ts_DataPersContract persContract = summen.GetContractByPk(sum.VertragsNr);
                    SumItem freedaysJob = summen.GetSumOrNew(persContract, suArt);
                    freedaysJob.ValueFromDispo = freedays;
                    if (tk != null)
                    {
                        // Without a matching entry the correction stays 0.
                        correctionPerPosition.TryGetValue(persContract.VertragsNr, out value);
                    }
                    // Example: a correction of 8 against 10 roster hours gives a delta of -2, so
                    // the cell turns red. A correction of 10 gives 0 and an empty colour.
                    delta = value - freedays;
                    // A positive delta and a zero delta both lead to Color.Empty. The second loop
                    // never sets Color, so the colour chosen here is kept.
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
            }

            // Every contract gets a row, including contracts with no roster entries.
            for (int i = 0; i < summen.Contracts.Length; ++i)
            {
                SumItem sumitem = summen.GetSumOrNew(summen.Contracts[i], suArt);

                // For a contract that had roster data, this is the converted hour value stored in
                // the first loop.
                double valueFromDB = sumitem.ValueFromDispo;

                sumitem.Period = GetCalcPeriod(summen.Contracts[i]);

                // Example: 1600 annual + 8 correction + 12 carried forward - 1500 taken = 120
                // left.
                sumitem.Sum = sumitem.TimeAccountSum.Annual + sumitem.TimeAccountSum.Correction + sumitem.TimeAccountSum.Forward - valueFromDB;
                // Each line holds a label, a tab and a value with at most two decimals, so 12.345
                // shows as 12.35. The arguments below come in the order annual, carried forward,
                // correction, taken, remainder.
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

                // The caption is set on every row, so a row with no roster data is labelled too.
                sumitem.Caption = Caption;
                summen.SetSum(summen.Contracts[i], suArt, sumitem);
            }
        }
    }
}
