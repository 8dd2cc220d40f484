/*
 * Computes each contract's remaining leave balance for the time account tied to the
 * UrlaubAnspruchImFormelnÜbertrag formula in a SummenMatrix. The base class first seeds the
 * account figures. If a closing period is set and the plan period starts no earlier than the date
 * GetFirstDate derives with the leave account's WoAbrechnung flag, leave booked in the plan is
 * stored per contract as ValueFromDispo. A second loop computes the balance, info text, caption
 * and color for every contract.
 */
using System;
using System.Collections.Generic;

using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso.Summen;
using Jalbeno.Framework.Tools;
using System.Drawing;

namespace Jalbeno.Perso.Einsatzplan.Summen
{
    public class SuUrl : DienstplanSum
    {
        public SuUrl(PeriodMonth abschluss, Zeitraum period, 
                                ts_DataDienstplanEintragArt eintragArt, 
                                bool withForwardOfNextMonth)
            : base(abschluss, period, eintragArt, withForwardOfNextMonth)
        { }

        public override void LoadData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum sumart)
        {
            MakeDictContractWithKorr(contracts, summen, sumart, ts_DataZeitkonten.eFormula.UrlaubAnspruchImFormelnÜbertrag);

            //--Überträge abholen, die rein aus den Dispos kommen
            if (m_closePeriod.Start.Year > 1 && Period.Start >=
                m_closePeriod.Start.GetFirstDate(ts_DataZeitkonten_C.GetLeave().WoAbrechnung))
            {
                SummenDAL dal = new SummenDAL(Period, contracts, m_eintragArt);

                // Rows are matched to contracts through GetContractByPk using VertragsNr, and each
                // row's Summe replaces rather than adds to the stored dispo value.
                List<DataSum> sums = dal.GetDataReader(SummenDAL.SumArt.UrlaubDispo);
                for (int i = 0; i < sums.Count; i++)
                {
                    ts_DataPersContract contract = summen.GetContractByPk(sums[i].VertragsNr);
                    SumItem item = summen.GetSumOrNew(contract, sumart);
                    item.ValueFromDispo = sums[i].Summe;
                    summen.SetSum(contract, sumart, item);
                }
            }

            // This loop covers all contracts of the matrix, including those without a dispo row,
            // which keep the ValueFromDispo their item already holds.
            for (int i = 0; i < summen.Contracts.Length; i++)
            {
                SumItem item = summen.GetSumOrNew(summen.Contracts[i], sumart);
                double dValueDispo = item.ValueFromDispo;

                item.Period = GetCalcPeriod(summen.Contracts[i]);
                item.Sum = item.TimeAccountSum.Annual + item.TimeAccountSum.Correction + item.TimeAccountSum.Forward - dValueDispo;
                // Each line is a label, a tab and a number with at most two decimals, so 12.5
                // shows as 12.5 and 12.0 as 12.
                item.Info = String.Format(
                            Properties.Resources.SuZeitkonten_Demand + "\t{0:0.##}\n" +
                            Properties.Resources.SuZeitkonten_CarriedForward + "\t{1:0.##}\n" +
                            Properties.Resources.SuZeitkonten_Correction + "\t{2:0.##}\n" +
                            Properties.Resources.SuZeitkonten_Taken + "\t{3:0.##}\n" +
                            Properties.Resources.SuZeitkonten_Rest + "\t{4:0.##}",
                            item.TimeAccountSum.Annual,
                            item.TimeAccountSum.Forward,
                            item.TimeAccountSum.Correction,
                            dValueDispo,
                            item.Sum);
                item.Caption = this.Caption;
                item.Color = item.Sum < 0 ? Color.Red : Color.Empty;
                summen.SetSum(summen.Contracts[i], sumart, item);
            }
        }
        protected override string Caption
        {
            get
            {
                return Properties.Resources.SuZeitkonten_Caption;
            }
        }

    }
}
