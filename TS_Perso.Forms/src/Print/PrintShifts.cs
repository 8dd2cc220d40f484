/*
 * Lists the work-plan entries of the chosen contracts in the report period, sorted by person and
 * then date, one row per entry. Each row holds the entry's shift texts, note and working hours.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Print
{
    /// <summary>The shifts of the work plan of each contract in the period: a row per day with shifts, with its note and working hours.</summary>
    public class PrintShifts : PersoTableReport
    {
        public override string Name => "Shifts";

        protected override string[] Columns => new[] { "Person", "Date", "Shifts", "Note", "Hours" };

        protected override IEnumerable<string[]> GetRows(ReportPeriod period, IList<ts_DataPersContract> contracts)
        {
            // The filter restricts the entries to the period, to the given contracts and to
            // entries of the work-plan kind.
            var entries = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, new DienstplanFilter(period.Period)
            {
                Contracts = contracts,
                DienstplanEintragArt = ts_DataDienstplanEintragArt_C.GetArbeitsplan()
            });
            // Null or empty shift texts are left out and the rest joined by ", "; an entry with no
            // shift text gets no row. Hours are minutes / 60 with two decimals in the current
            // culture, so 450 minutes gives 7.50.
            return entries.OrderBy(e => e.Vertrag.PersonName).ThenBy(e => e.Datum)
                .Select(e => new[]
                {
                    e.Vertrag.PersonName,
                    e.Datum.ToShortDateString(),
                    string.Join(", ", new[] { ts_Schicht.Schicht1, ts_Schicht.Schicht2, ts_Schicht.Schicht3 }.Select(e.SchichtToString).Where(t => !string.IsNullOrEmpty(t))),
                    e.Bemerkung,
                    (e.TotalWorkingMinutes / 60d).ToString("N2")
                })
                .Where(row => row[2].Length > 0);
        }
    }
}
