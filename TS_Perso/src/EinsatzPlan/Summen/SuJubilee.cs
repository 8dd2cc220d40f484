/*
 * Computes the remaining balance of the time account tied to the UrlaubAKsJubilee formula for each
 * contract of a SummenMatrix. After the base class seeds the account figures, entries of the
 * UrlaubJubilee kind booked in the plan are stored as ValueFromDispo. This happens only when a
 * closing period is set and the plan starts no earlier than the date GetFirstDate derives from it
 * with the leave account's WoAbrechnung flag. The second loop derives the balance, info text,
 * caption and color for every contract.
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
    public class SuJubilee : DienstplanSum
    {
        public SuJubilee(PeriodMonth abschluss, Zeitraum period,
                                ts_DataDienstplanEintragArt eintragArt,
                                bool withForwardOfNextMonth)
            : base(abschluss, period, eintragArt, withForwardOfNextMonth)
        { }

        public override void LoadData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum sumart)
        {
            MakeDictContractWithKorr(contracts, summen, sumart, ts_DataZeitkonten.eFormula.UrlaubAKsJubilee);
            //--Überträge abholen, die rein aus den Dispos kommen
            if (m_closePeriod.Start.Year > 1 && Period.Start >=
                m_closePeriod.Start.GetFirstDate(ts_DataZeitkonten_C.GetLeave().WoAbrechnung))
            {
                SummenDAL dal = new SummenDAL(Period, contracts, m_eintragArt);
                
                List<DataSum> dataDispo = dal.GetDataReader(SummenDAL.SumArt.UrlaubJubilee);
                for (int i = 0; i < dataDispo.Count; i++)
                {
                    ts_DataPersContract contract = summen.GetContractByPk(dataDispo[i].VertragsNr);
                    SumItem item = summen.GetSumOrNew(contract, sumart);
                    // Each row overwrites the contract's dispo value, so for duplicate rows the
                    // last one wins.
                    item.ValueFromDispo = dataDispo[i].Summe;
                    summen.SetSum(contract, sumart, item);
                }
            }

            for (int i = 0; i < summen.Contracts.Length; i++)
            {
                SumItem item = summen.GetSumOrNew(summen.Contracts[i], sumart);
                double dValueDispo = item.ValueFromDispo;

                item.Period = GetCalcPeriod(summen.Contracts[i]);
                // For annual 25, correction 0, forward 3 and 10 booked, the balance is 25 + 0 + 3
                // - 10 = 18.
                item.Sum = item.TimeAccountSum.Annual + item.TimeAccountSum.Correction + item.TimeAccountSum.Forward - dValueDispo;
                // The five arguments go in the order annual, forward, correction, booked, balance,
                // and the placeholders in SuJubilee_Info have to follow that order.
                item.Info = String.Format(Properties.Resources.SuJubilee_Info,
                            item.TimeAccountSum.Annual,
                            item.TimeAccountSum.Forward,
                            item.TimeAccountSum.Correction,
                            dValueDispo,
                            item.Sum);
                item.Caption = this.Caption;
                // Only a negative balance is red; zero and positive balances get Color.Empty.
                item.Color = item.Sum < 0 ? Color.Red : Color.Empty;

                summen.SetSum(summen.Contracts[i], sumart, item);
            }
        }
        protected override string Caption
        {
            get
            {
                return Properties.Resources.Su_Jubilee_Caption;
            }
        }

    }
}
