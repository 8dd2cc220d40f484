using System.Linq;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataDienstplanEintrag_C
    {
        /// <summary>The entries of the filter's day of the contracts that are sick, or back from a sickness of the day before (only those with OnlyReturns).</summary>
        public ts_DataDienstplanEintrag_C(TsDBA connection, SicknessFilter filter)
        {
            m_connection = connection;
            var entries = new ts_DataDienstplanEintrag_C(connection, new DienstplanFilter(new Zeitraum(filter.Date.AddDays(-1), filter.Date))
            {
                Contracts = filter.Contracts,
                DienstplanEintragArt = ts_DataDienstplanEintragArt_C.GetArbeitsplan()
            });
            var sickBefore = entries.Where(e => e.Datum.Date < filter.Date.Date && IsSick(e)).Select(e => e.Vertrag.VertragsNr).ToHashSet();
            AddRange(entries.Where(e => e.Datum.Date == filter.Date.Date
                                        && (sickBefore.Contains(e.Vertrag.VertragsNr) && !IsSick(e) || !filter.OnlyReturns && IsSick(e))));
        }

        private static bool IsSick(ts_DataDienstplanEintrag entry)
        {
            return new[] { entry.Azt1, entry.Azt2, entry.Azt3 }.Any(t => t != null && t.TimeAccount != null && t.TimeAccount.Formula == ts_DataZeitkonten.eFormula.SICK);
        }
    }
}
