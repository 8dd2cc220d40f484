using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso.Report
{
    /// <summary>
    /// The monthly sums of the work plan of contracts in a period: hours worked, hours with credited
    /// absences, overtime (hours above the day's regular time) or days of leave.
    /// </summary>
    public class WorkingTimeMonthReportData
    {
        /// <summary>What is summed.</summary>
        public enum SumType
        {
            /// <summary>The hours worked.</summary>
            [System.ComponentModel.Description("Working time")]
            Dienstzeit = 0,

            /// <summary>The hours worked and credited for absences.</summary>
            [System.ComponentModel.Description("Working time with credited absences")]
            DienstzeitStunden = 1,

            /// <summary>The hours above the regular working time.</summary>
            [System.ComponentModel.Description("Overtime")]
            Overtime = 2,

            /// <summary>The days of leave.</summary>
            [System.ComponentModel.Description("Leave")]
            Leave_Calculation = 3,

            /// <summary>The overtime as the overtime account counts it (hours above the regular time).</summary>
            [System.ComponentModel.Description("Overtime (overtime account)")]
            Overtime_Calculation = 4
        }

        private readonly IList<YearMonth> m_months;
        private readonly Zeitraum m_period;
        private readonly IList<ts_DataPersContract> m_contracts;
        private readonly SumType m_sumType;

        public WorkingTimeMonthReportData(IList<YearMonth> months, Zeitraum period, IList<ts_DataPersContract> contracts, SumType sumType, bool isTimeCarry)
        {
            m_months = months;
            m_period = period;
            m_contracts = contracts;
            m_sumType = sumType;
        }

        /// <summary>Whether the sums are times (shown as hours and minutes) rather than days.</summary>
        public bool InMinutes
        {
            get { return m_sumType != SumType.Leave_Calculation; }
        }

        /// <summary>The sums per contract and month of the entries in the period.</summary>
        public Monatssummen Getdata()
        {
            var result = new Monatssummen();
            var entries = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, new DienstplanFilter(m_period) { Contracts = m_contracts, DienstplanEintragArt = ts_DataDienstplanEintragArt_C.GetArbeitsplan() });
            ts_DataZeitkonten leave = ts_DataZeitkonten_C.GetLeave();
            foreach (ts_DataDienstplanEintrag entry in entries)
            {
                var month = new YearMonth(entry.Datum);
                ts_DataPersContract contract = m_contracts.FirstOrDefault(c => c.VertragsNr == entry.VertragsNr);
                if (contract == null || !m_months.Contains(month))
                    continue;
                switch (m_sumType)
                {
                    case SumType.Dienstzeit:
                        result.Add(contract, month, entry.WorkingMinutes / 60.0);
                        break;
                    case SumType.DienstzeitStunden:
                        result.Add(contract, month, entry.TotalWorkingMinutes / 60.0);
                        break;
                    case SumType.Leave_Calculation:
                        result.Add(contract, month, leave == null ? 0 : new[] { entry.Azt1, entry.Azt2, entry.Azt3 }.Count(t => t != null && t.ZeitKtoNr == leave.ZeitKtoNr));
                        break;
                    default:
                        result.Add(contract, month, (entry.TotalWorkingMinutes - entry.RegularWorkingTimeMinutes) / 60.0);
                        break;
                }
            }
            return result;
        }
    }
}
