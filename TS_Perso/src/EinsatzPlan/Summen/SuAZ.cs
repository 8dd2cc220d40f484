/*
 * Compares each contract's actual worked minutes for the period with the minutes the contract
 * requires. It stores one colored SumItem per contract in the matrix. Rows come from SummenDAL as
 * actual sums, and each row's contract is looked up by key in the matrix, which must already hold
 * it.
 */
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso.Summen;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Properties;
using System.Drawing;

namespace Jalbeno.Perso.Einsatzplan.Summen
{
    public class SuAZ : DienstplanSum
    {
        public SuAZ(PeriodMonth abschluss, Zeitraum period, ts_DataDienstplanEintragArt eintragArt)
            : base(abschluss, period, eintragArt, false)
        {
        }
        public override void LoadData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum suArt)
        {
            // Periods starting in 1900 or earlier load nothing and leave the matrix unchanged.
            if (Period.Start.Date.Year <= 1900)
            {
                return;
            }
            var dal = new SummenDAL(Period, contracts, m_eintragArt);
            var sums = dal.GetDataReader(SummenDAL.SumArt.eSummeIst);
            var weeks = Period.GetTotalWeeks();
            foreach (var sum in sums)
            {
                // The actual sum is truncated to whole minutes; the displayed Sum converts it to
                // hours.
                var summe = (int)sum.Summe;
                var contract = summen.GetContractByPk(sum.VertragsNr);
                var suStunden = contract.ContractPerso.GetWorkingMinutesForPeriod(Period);
                // Positive means more was worked than required. For example, actual 2460 against
                // target 2400 gives +60 and red, -60 gives no color, and 0 gives green.
                var diffMinutes = summe - suStunden;
                var sumItem = new SumItem
                {
                    Caption = this.Caption,
                    Period = this.Period,
                    Sum = ts_Convert.Minutes2Hour(summe),
                };
                // Info text and coloring apply only when the period covers at least one week;
                // otherwise Info stays unset.
                if (weeks > 0)
                {
                    sumItem.Info =
                        Resources.SuAz_Debit + "\t" + suStunden.ToHourString() + "\n" +
                        Resources.SuAZ_Actual + "\t" + summe.ToHourString() +
                        "\n" +
                        "\n+/-:\t" + diffMinutes.ToHourString();
                    if (diffMinutes > 0)
                    {
                        sumItem.Color = Color.Red;
                    }
                    else if (diffMinutes < 0)
                    {
                        sumItem.Color = Color.Empty;
                    }
                    else
                    {
                        sumItem.Color = Color.Green;
                    }
                }
                else
                {
                    sumItem.Color = Color.Empty;
                }
                summen.SetSum(contract, suArt, sumItem);
            }
        }

        protected override string Caption
        {
            get { return Resources.SuAZ_Caption; }
        }
    }
}
