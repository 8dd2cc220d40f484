/*
 * Computes a per-contract balance for the time account tied to the kompletteAK formula and writes
 * it into the shared SummenMatrix. LoadData first lets the base class seed each contract's account
 * figures. If a closing period is set and the plan period starts late enough, it then stores the
 * days booked in the plan as ValueFromDispo. A second pass turns every contract's figures into the
 * remaining balance, a tab-separated info text, the caption and a warning color.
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
    public class SuAKDays : DienstplanSum
    {
        public SuAKDays(PeriodMonth abschluss, Zeitraum period,
                                ts_DataDienstplanEintragArt eintragArt,
                                bool withForwardOfNextMonth)
            : base(abschluss, period, eintragArt, withForwardOfNextMonth)
        { }

        public override void LoadData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum sumart)
        {
            MakeDictContractWithKorr(contracts, summen, sumart, ts_DataZeitkonten.eFormula.kompletteAK);

            //Grund urlaub im Abschlussmonat einfach nicht abrechnen.
            ts_DataZeitkonten tk = ts_evt.BasicCache.GetTimeAccountByformula(ts_DataZeitkonten.eFormula.GrundUrlaubLtzDesAbschMonats);
            // WoAbrechnung stays false when no account carries the GrundUrlaubLtzDesAbschMonats
            // formula, so GetFirstDate is then called with false.
            bool WoAbrechnung = false;
            if (tk != null)
                WoAbrechnung = tk.WoAbrechnung;

            //--Überträge abholen, die rein aus den Dispos kommen
            if (m_closePeriod.Start.Year > 1 && Period.Start >= 
                m_closePeriod.Start.GetFirstDate(WoAbrechnung))
            {
                SummenDAL dal = new SummenDAL(Period, contracts, m_eintragArt);
                List<DataSum> dataDispo = dal.GetDataReader(SummenDAL.SumArt.AKTage);
                for (int i = 0; i < dataDispo.Count; i++)
                {
                    ts_DataPersContract contract = summen.GetContractByPk(dataDispo[i].VertragsNr);
                    SumItem item = summen.GetSumOrNew(contract, sumart);
                    // This is an assignment, not an addition, so a second row for the same
                    // contract replaces the first.
                    item.ValueFromDispo = dataDispo[i].Summe;
                    summen.SetSum(contract, sumart, item);
                }
            }


            // This loop must come after the dispo step because it reads ValueFromDispo; contracts
            // without a dispo row keep whatever value their item already holds.
            for (int i = 0; i < summen.Contracts.Length; i++)
            {
                SumItem item = summen.GetSumOrNew(summen.Contracts[i], sumart);
                double dValueDispo = item.ValueFromDispo;

                item.Period = GetCalcPeriod(summen.Contracts[i]);
                // Example: annual 30, correction 2, forward 5 and 40 booked give 30 + 2 + 5 - 40 =
                // -3, which turns the item red below.
                item.Sum = item.TimeAccountSum.Annual + item.TimeAccountSum.Correction + item.TimeAccountSum.Forward - dValueDispo;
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
                return Properties.Resources.SuAKDaysBerlin_Caption;
            }
        }

    }
}
