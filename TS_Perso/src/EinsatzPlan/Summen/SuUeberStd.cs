/*
 * Builds one overtime figure per contract for a plan's sum column from two sources: the closed
 * balance of the flexitime account and the overtime booked in planning entries that no account
 * closing covers yet. LoadData first works out the closed period and the planning period, then
 * gives every contract a blank sum item, overwrites it with the closed balance, and finally adds
 * planned minutes as hours. The order matters because GetPeriod and HoleSummenAusZeitkonto read
 * the periods that ZeitraumeErmitteln sets.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso.Summen;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.Perso.Properties;

namespace Jalbeno.Perso.Einsatzplan.Summen
{
    /// <summary>
    /// Zeigt die Über-Stunden aus dem Monat an
    /// </summary>
    public class SuUeberStd : DienstplanSum
    {
        /// <summary>
        /// Flexitime account fetched in the constructor; its WoAbrechnung setting decides how
        /// OvertimeHelper splits closed and planned periods.
        /// </summary>
        readonly ts_DataZeitkonten m_zeitkonto;

        /// <summary>
        /// Set by ZeitraumeErmitteln; a start year of 1 or less makes HoleSummenAusZeitkonto read a
        /// forward entitlement instead of closed sums.
        /// </summary>
        PeriodMonth m_periodClosed;
        
        readonly ts_DataDienstplanArten m_department;
        /// <summary>
        /// Remains null or is set before the base date when there is nothing left to plan; then no
        /// planned sums are loaded.
        /// </summary>
        Zeitraum? m_periodFromPlaning;

        public SuUeberStd(PeriodMonth abschluss, Zeitraum period, ts_DataDienstplanEintragArt eintragArt, ts_DataDienstplanArten department)
            : base(abschluss, period, eintragArt, false)
        {           
            m_department = department;
            m_zeitkonto = ts_evt.BasicCache.GetTimeAccountByformula(ts_DataZeitkonten.eFormula.Gleitzeit);
        }

        private void ZeitraumeErmitteln()
        {
            // Both out fields are overwritten on every LoadData call, so earlier results never
            // carry over.
            OvertimeHelper.GetCalculateCloseAndEntryPeriod(m_department.MAYearMonth, m_closePeriod, Period, m_zeitkonto.WoAbrechnung, out m_periodClosed, out m_periodFromPlaning);
        }

        private void SumItemsInitialisieren(SummenMatrix summen, ts_DataPersContract[] contracts)
        {
            for (var i = 0; i < contracts.Length; i++)
            {
                var sumItem = new SumItem
                {
                    Period = GetPeriod(contracts[i]),
                    Caption = Caption,
                    Info = " "
                };

                summen.SetSum(contracts[i], eSum.Zeitkonto, sumItem);
            }
        }

        public override void LoadData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum sumart)
        {
            // A close period at the minimum date means no usable closing month, so the method
            // returns and leaves the matrix untouched.
            if (m_closePeriod.Start.Year <= 1)    // wollen wir Planungsüberstunden vor der eigentlich Geburt betrachten. Ich glaube nicht ;-)
            {
                return;
            }

            ZeitraumeErmitteln();
            // Seeds every contract first, so contracts with no account or planning rows still show
            // the caption and their contract-limited period.
            SumItemsInitialisieren(summen, contracts);
            HoleSummenAusZeitkonto(contracts, summen);

            IList<DataSum> planedSums;
            // Planned overtime is only queried for a planning period that starts on or after the
            // base date.
            if (!m_periodFromPlaning.HasValue || m_periodFromPlaning.Value.Start < ts_DateTime.BaseDatePeriod.Start)
            {
                planedSums = new List<DataSum>();
            }
            else
            {
                var sumDAL = new SummenDAL(m_periodFromPlaning.Value, contracts, m_eintragArt);
                planedSums = sumDAL.GetDataReader(SummenDAL.SumArt.Ueberstunden);
            }

            foreach (var row in planedSums)
            {
                var contract = summen.GetContractByPk(row.VertragsNr);
                var sumItem = summen.GetSumOrNew(contract, eSum.Zeitkonto);
                // Summe holds minutes, so 90 becomes 1.5 hours and is added on top of the closed
                // balance already in the item.
                var stunden = row.Summe / 60d;
                sumItem.Sum += stunden;
                // Adds one line per planning row to the tooltip text, showing the hours to two
                // decimals and the planning period.
                if (m_periodFromPlaning.HasValue)
                    sumItem.Info = sumItem.Info + "\n+ " + Resources.SuUeberStd_Planed + "\t" + stunden.ToString("0.##") + "\t(" + m_periodFromPlaning.Value + ")";
                else
                    sumItem.Info = sumItem.Info + " \n" + Resources.SuUeberStd_ClosedSums;

                // The colour is recomputed from the combined total, so a negative closed balance
                // turns black again once planned hours bring it to zero or above.
                sumItem.Color = sumItem.Sum < 0.0 ? Color.Red : Color.Empty;
                summen.SetSum(contract, eSum.Zeitkonto, sumItem);
            }
        }

        /// <summary>
        /// Begrenzt den Zeitraum auf die Vertragslaufzeit.
        /// </summary>
        private Zeitraum GetPeriod(ts_DataPersContract contract)
        {
            // Without a planning period the unmodified base Period is returned.
            var period = Period;
            if (!m_periodFromPlaning.HasValue)
                return period;
            // Vertrag begann innerhalb des Abrechnungszeitraumes
            if (contract.Von.HasValue && contract.Von.Value > m_periodFromPlaning.Value.Start && contract.Von.Value <= period.End)
            {
                period = new Zeitraum(contract.Von.Value, period.End);
            }
            // Vertrag endete innerhalb des Abrechnungszeitraumes
            if (contract.Bis.HasValue && contract.Bis.Value < m_periodFromPlaning.Value.End)
            {
                // Vertrag endete vorher 
                if (contract.Bis.Value < period.Start)
                    period = default(Zeitraum);
                else
                    period = new Zeitraum(period.Start, contract.Bis.Value);
            }
            return period;
        }

        /// <summary>
        /// Holt die abgeschlossenen Salden aus dem Gleitzeitkonto
        /// </summary>
        private void HoleSummenAusZeitkonto(IEnumerable<ts_DataPersContract> contracts, SummenMatrix summen)
        {
            var zeitGeit = ts_evt.BasicCache.GetTimeAccountByformula(ts_DataZeitkonten.eFormula.Gleitzeit);
            IList<ts_DataZeitkontenMonat_C.TimeAccountSum> list;
            string strTranslated;
            string info;
            // At the minimum date the entitlement is read forward from m_closePeriod and labelled
            // with its start date.
            if (m_periodClosed.Start.Year <= 1) // kleinste Datum für Monatsbasis ist 1.1.1 um die Anmeldung etc. mit der Basisklasse zu verbinden
            {
                list = ts_DataZeitkontenMonat_C.GetSummenListForward(ts_evt.aktConnection, m_closePeriod, contracts, new[] { zeitGeit });
                strTranslated = Resources.SuUeberStd_Entitlement;
                info = m_closePeriod.Start.ToString();
            }
            else
            {
                // The boolean is true only when a planning period exists and starts after 1900.
                list = ts_DataZeitkontenMonat_C.GetSummenList(ts_evt.aktConnection, m_periodClosed, m_closePeriod,
                                                              (m_periodFromPlaning.HasValue && m_periodFromPlaning.Value.Start.Year > 1900), contracts, new[] { zeitGeit });
                strTranslated = Resources.SuUeberStd_Closed;
                info = m_periodClosed.ToString();
            }


            foreach (var data in list)
            {
                var sumItem = summen.GetSumOrNew(summen.GetContractByPk(data.ContractID), eSum.Zeitkonto);
                // Assignment, not addition, because this runs before planned hours are added; the
                // placeholder info is replaced as well.
                sumItem.Sum = data.Sum;
                sumItem.Color = sumItem.Color = sumItem.Sum < 0.0 ? Color.Red : Color.Transparent;

                sumItem.Info = strTranslated + "\t" + data.Sum.ToString("0.##") + "\t(" + info + ")";
                summen.SetSum(summen.GetContractByPk(data.ContractID), eSum.Zeitkonto, sumItem);
            }
        }
        /// <summary>
        /// Used as the caption of each seeded sum item.
        /// </summary>
        protected override string Caption
        {
            get { return Resources.SuUeberStd_Caption; }
        }
    }
}
