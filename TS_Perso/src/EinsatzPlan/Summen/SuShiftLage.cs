/*
 * Counts, for each contract, its morning, midday, evening and night assignments in the period,
 * plus each count's share of the four-way total. These fill eight fixed columns per contract. The
 * public LoadData is the entry point: it skips early periods and calls the private overload. That
 * overload reads the shift-position rows from SummenDAL and writes them into the matrix.
 */
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso;
using Jalbeno.Perso.Properties;
using Jalbeno.DataClasses.Perso.Summen;

namespace Jalbeno.Perso.Einsatzplan.Summen
{
    public class SuShiftLage : DienstplanSum
    {
        public SuShiftLage(PeriodMonth abschluss, Zeitraum period, ts_DataDienstplanEintragArt eintragArt)
            : base(abschluss, period, eintragArt, false)
        {
        }

        /// <summary>
        /// Each row carries one contract key and four counts; the contract must already be in the
        /// matrix for the lookup to find it.
        /// </summary>
        private void LoadData(SummenMatrix summen, ts_DataPersContract[] contracts)
        {
            var dal = new SummenDAL(Period, contracts, m_eintragArt);
            var lage = dal.GetDataLage();
            for (int i = 0; i < lage.Count; i++)
            {
                var contract = summen.GetContractByPk(lage[i].VertragsNr);
                // A new SumItem is created for every SetSum, so the eight matrix entries share no
                // object.
                var sumItem = new SumItem
                {
                    Period = this.Period,
                    Sum = lage[i].Morgens,
                    Caption = Resources.SuSchichtlage_Morning,
                };
                summen.SetSum(contract, eSum.SuSchicht_Morning_Einsaetze, sumItem);
                sumItem = new SumItem
                {
                    Period = this.Period,
                    Sum = lage[i].Mittags,
                    Caption = Resources.SuSchichtlage_Midday,
                };
                summen.SetSum(contract, eSum.SuSchicht_Midday_Einsaetze, sumItem);
                sumItem = new SumItem
                {
                    Period = this.Period,
                    Sum = lage[i].Abends,
                    Caption = Resources.SuSchichtlage_Evening,
                };
                summen.SetSum(contract, eSum.SuSchicht_Evening_Einsaetze, sumItem);
                sumItem = new SumItem
                {
                    Period = this.Period,
                    Sum = lage[i].Nachts,
                    Caption = Resources.SuSchichtlage_Night,
                };
                summen.SetSum(contract, eSum.SuSchicht_Night_Einsaetze, sumItem);
                // The 100f makes each share a float division. For example, counts 3, 1, 0, 0 give
                // total 4 and shares 75, 25, 0, 0. A zero total throws no exception; the shares
                // come out as NaN.
                var prz = lage[i].Morgens + lage[i].Mittags + lage[i].Abends + lage[i].Nachts;
                sumItem = new SumItem
                {
                    Period = this.Period,
                    Sum = 100f / prz * lage[i].Morgens,
                    Caption = Resources.SuSchichtlage_Morning,
                };
                summen.SetSum(contract, eSum.SuSchicht_Morning_Einsaetze_Prz, sumItem);
                sumItem = new SumItem
                {
                    Period = this.Period,
                    Sum = 100f / prz * lage[i].Mittags,
                    Caption = Resources.SuSchichtlage_Midday,
                };
                summen.SetSum(contract, eSum.SuSchicht_Midday_Einsaetze_Prz, sumItem);
                sumItem = new SumItem
                {
                    Period = this.Period,
                    Sum = 100f / prz * lage[i].Abends,
                    Caption = Resources.SuSchichtlage_Evening,
                };
                summen.SetSum(contract, eSum.SuSchicht_Evening_Einsaetze_Prz, sumItem);
                sumItem = new SumItem
                {
                    Period = this.Period,
                    Sum = 100f / prz * lage[i].Nachts,
                    Caption = Resources.SuSchichtlage_Night,
                };
                summen.SetSum(contract, eSum.SuSchicht_Night_Einsaetze_Prz, sumItem);
            }
        }
        /// <summary>
        /// The items built above set their own captions rather than using this one.
        /// </summary>
        protected override string Caption
        {
            get { return Resources.SuSchichtlage_EarlyShift; }
        }

        /// <summary>
        /// sumType is not consulted, since every row always writes to the same eight fixed column
        /// keys.
        /// </summary>
        public override void LoadData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum sumType)
        {
            // Periods starting in 1900 or earlier load nothing.
            if (Period.Start.Date.Year > 1900)
            {
                LoadData(summen, contracts);
            }
        }
    }
}
