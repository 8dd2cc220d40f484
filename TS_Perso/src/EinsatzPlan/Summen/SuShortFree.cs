/*
 * Computes each contract's remaining balance for the time account tied to the
 * BlockDienstfreiAnspruch formula and stores it in the SummenMatrix. Unlike the closing-period
 * check used by the other sums, plan entries of the BlockDienstfrei kind are read whenever the
 * period starts after 1900. The constructor always passes false for withForwardOfNextMonth. The
 * second loop turns the figures into the balance, info text and color.
 */
using System;
using System.Collections.Generic;

using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso.Summen;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Properties;
using System.Drawing;

namespace Jalbeno.Perso.Einsatzplan.Summen
{
    public class SuShortFree : DienstplanSum
    {
        public SuShortFree(PeriodMonth abschluss, Zeitraum period,
                                ts_DataDienstplanEintragArt eintragArt)
            : base(abschluss, period, eintragArt, false)
        { }

        public override void LoadData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum sumart)
        {
            Jalbeno.Framework.Requires.NotNull("summen", "summen");

            MakeDictContractWithKorr(contracts, summen, sumart, ts_DataZeitkonten.eFormula.BlockDienstfreiAnspruch);

            //--Überträge abholen, die rein aus den Dispos kommen
            if (Period.Start.Year > 1900)
            {
                SummenDAL dal = new SummenDAL(Period, contracts, m_eintragArt);
                
                List<DataSum> dataDispo = dal.GetDataReader(SummenDAL.SumArt.BlockDienstfrei);
                for (int i = 0; i < dataDispo.Count; i++)
                {
                    ts_DataPersContract contract = summen.GetContractByPk(dataDispo[i].VertragsNr);
                    SumItem item = summen.GetSumOrNew(contract, sumart);
                    // This is an assignment, so a later row for the same contract replaces an
                    // earlier one.
                    item.ValueFromDispo = dataDispo[i].Summe;
                    summen.SetSum(contract, sumart, item);
                }
            }

            for (int i = 0; i < summen.Contracts.Length; i++)
            {
                SumItem item = summen.GetSumOrNew(summen.Contracts[i], sumart);
                double dValueDispo = item.ValueFromDispo;

                item.Period = GetCalcPeriod(summen.Contracts[i]);
                // Example: annual 4, forward 1, correction -1 and 5 booked give 4 + (-1) + 1 - 5 =
                // -1, which is shown in red.
                item.Sum = item.TimeAccountSum.Annual + item.TimeAccountSum.Correction + item.TimeAccountSum.Forward - dValueDispo;
                item.Info = String.Format(Properties.Resources.SuShortFree_Info,
                            item.TimeAccountSum.Annual,
                            item.TimeAccountSum.Forward,
                            item.TimeAccountSum.Correction,
                            dValueDispo,
                            item.Sum);
                item.Color = item.Sum < 0 ? Color.Red : Color.Empty;
                summen.SetSum(summen.Contracts[i], sumart, item);
            }
        }

        protected override string Caption
        {
            get { return Properties.Resources.SuShortFree_Caption; }
        }
    }

}
