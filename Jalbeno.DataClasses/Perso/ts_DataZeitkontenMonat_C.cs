using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Month values of time accounts of contracts; GetNew makes new ones.</summary>
    public partial class ts_DataZeitkontenMonat_C : List<ts_DataZeitkontenMonat>
    {
        /// <summary>The sum of the month values of an account of a contract.</summary>
        public class ZeitKonotMonatSumme
        {
            public int VertragsNr { get; internal set; }

            public int TimeAccountId { get; internal set; }

            public double Wert { get; internal set; }
        }

        /// <summary>The values of a contract's accounts over a closing period: the carry-forward, the annual entitlement, the corrections and their sum.</summary>
        public class TimeAccountSum
        {
            public int ContractID { get; internal set; }

            public double Sum { get; internal set; }

            /// <summary>The values the year closing computed (entitlements, debits).</summary>
            public double Annual { get; internal set; }

            /// <summary>The carry-forward into the first month.</summary>
            public double Forward { get; internal set; }

            public double Correction { get; internal set; }
        }

        private readonly TsDBA m_connection;

        /// <summary>The value with the key (-1: none, for a collection that only makes new values).</summary>
        public ts_DataZeitkontenMonat_C(TsDBA connection, int primaryKey)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataZeitkontenMonat.SelectSql + " WHERE t.ZkmId = @p0", record => new ts_DataZeitkontenMonat(connection, record), primaryKey));
        }

        /// <summary>The values of the contracts in the months (all months when the range is empty).</summary>
        public ts_DataZeitkontenMonat_C(TsDBA connection, IEnumerable<ts_DataPersContract> contracts, PeriodMonth months)
            : this(connection, new TimeAccountFilter { Contracts = contracts, PeriodMonth = months.IsEmpty ? null : new[] { new PeriodTypens { PeriodMonth = months } } })
        {
        }

        public ts_DataZeitkontenMonat_C(TsDBA connection, PeriodMonth months, IEnumerable<ts_DataPersContract> contracts, IEnumerable<ts_DataZeitkonten> accounts, IEnumerable<ts_DataZeitkontenMonat.eZmType> types)
            : this(connection, new TimeAccountFilter { Contracts = contracts, TimeAccounts = accounts, PeriodMonth = new[] { new PeriodTypens { PeriodMonth = months, Type = types } } })
        {
        }

        public ts_DataZeitkontenMonat_C(TsDBA connection, PeriodMonth months, IEnumerable<ts_DataPersContract> contracts, IEnumerable<ts_DataZeitkonten> accounts, ts_DataZeitkontenMonat.eZmType type)
            : this(connection, months, contracts, accounts, new[] { type })
        {
        }

        /// <summary>The values of a contract, ordered by month.</summary>
        public ts_DataZeitkontenMonat_C(TsDBA connection, ts_DataPersContract contract)
            : this(connection, new TimeAccountFilter { Contracts = new[] { contract } })
        {
        }

        /// <summary>The values of the kind of a contract.</summary>
        public ts_DataZeitkontenMonat_C(TsDBA connection, ts_DataPersContract contract, ts_DataZeitkontenMonat.eZmType zmType)
            : this(connection, new TimeAccountFilter { Contracts = new[] { contract } })
        {
            RemoveAll(v => v.ZmType != zmType);
        }

        public ts_DataZeitkontenMonat_C(TsDBA connection, TimeAccountFilter filter)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere();
            if (filter.Contracts != null)
                where.AddIn("t.VertragsNr", filter.Contracts.Select(c => c.VertragsNr).Distinct());
            if (filter.TimeAccounts != null)
                where.AddIn("t.ZeitKtoNr", filter.TimeAccounts.Where(a => a != null).Select(a => a.ZeitKtoNr).Distinct());
            if (filter.PeriodMonth != null)
            {
                List<string> ranges = new List<string>();
                foreach (PeriodTypens range in filter.PeriodMonth)
                {
                    string condition = string.Format("(t.JahrMonat BETWEEN {0} AND {1})",
                        where.In(new[] { range.PeriodMonth.Start.Year * 100 + range.PeriodMonth.Start.Month }).Trim('(', ')'),
                        where.In(new[] { range.PeriodMonth.End.Year * 100 + range.PeriodMonth.End.Month }).Trim('(', ')'));
                    if (range.Type != null)
                        condition += " AND t.ZmType IN " + where.In(range.Type.Cast<object>().Select(t => (object)(int)t));
                    ranges.Add("(" + condition + ")");
                }
                where.AddRaw(ranges.Count == 0 ? "1 = 0" : string.Join(" OR ", ranges));
            }
            AddRange(connection.Load(ts_DataZeitkontenMonat.SelectSql + where + " ORDER BY t.VertragsNr, t.JahrMonat, t.Sort", record => new ts_DataZeitkontenMonat(connection, record), where.Values));
        }

        /// <summary>A new month value (saved with Save).</summary>
        public ts_DataZeitkontenMonat GetNew()
        {
            var result = new ts_DataZeitkontenMonat(m_connection ?? ts_evt.aktConnection);
            Add(result);
            return result;
        }

        /// <summary>A new value of the contract (saved with Save).</summary>
        public ts_DataZeitkontenMonat GetNew(ts_DataPersContract contract)
        {
            ts_DataZeitkontenMonat result = GetNew();
            result.Contract = contract;
            return result;
        }

        /// <summary>The sums per contract and account of the month values of the accounts in the months (none for an empty range or before its start).</summary>
        public static IList<ZeitKonotMonatSumme> LoadZeitkonten(PeriodMonth months, IEnumerable<ts_DataPersContract> contracts, IEnumerable<ts_DataZeitkonten> accounts)
        {
            if (months.IsEmpty || months.End < months.Start)
                return new List<ZeitKonotMonatSumme>();
            return new ts_DataZeitkontenMonat_C(ts_evt.aktConnection, new TimeAccountFilter { Contracts = contracts, TimeAccounts = accounts, PeriodMonth = new[] { new PeriodTypens { PeriodMonth = months } } })
                .GroupBy(v => new { v.VertragsNr, v.ZeitKtoNr })
                .Select(g => new ZeitKonotMonatSumme { VertragsNr = g.Key.VertragsNr, TimeAccountId = g.Key.ZeitKtoNr, Wert = g.Sum(v => v.Wert) })
                .ToList();
        }

        /// <summary>
        /// Per contract the values of the accounts in the months: the carry-forward into the first month (with
        /// withForwardOfNextMonth the one into the month after the last instead), the annual values of the closing
        /// period, the corrections, and as Sum all values of the months but the carry-forwards, plus the carry-forward.
        /// </summary>
        public static IList<TimeAccountSum> GetSummenList(TsDBA connection, PeriodMonth months, PeriodMonth closePeriod, bool withForwardOfNextMonth, IEnumerable<ts_DataPersContract> contracts, IEnumerable<ts_DataZeitkonten> accounts)
        {
            List<ts_DataPersContract> contractList = contracts.ToList();
            var values = new ts_DataZeitkontenMonat_C(connection, new TimeAccountFilter { Contracts = contractList, TimeAccounts = accounts, PeriodMonth = new[] { new PeriodTypens { PeriodMonth = new PeriodMonth(closePeriod.Start, months.End.AddMonths(1)) } } });
            YearMonth forwardMonth = withForwardOfNextMonth ? months.End.AddMonths(1) : months.Start;
            return contractList.Select(c =>
            {
                var own = values.Where(v => v.VertragsNr == c.VertragsNr).ToList();
                var inMonths = own.Where(v => v.YearMonth >= months.Start && v.YearMonth <= months.End).ToList();
                var sum = new TimeAccountSum
                {
                    ContractID = c.VertragsNr,
                    Forward = own.Where(v => v.YearMonth == forwardMonth && v.ZmType == ts_DataZeitkontenMonat.eZmType.Uebertrag).Sum(v => v.Wert),
                    Annual = own.Where(v => v.YearMonth >= closePeriod.Start && v.YearMonth <= closePeriod.End && (v.ZmType == ts_DataZeitkontenMonat.eZmType.Automatik || v.ZmType == ts_DataZeitkontenMonat.eZmType.JahresSoll)).Sum(v => v.Wert),
                    Correction = inMonths.Where(v => v.ZmType == ts_DataZeitkontenMonat.eZmType.Korrektur).Sum(v => v.Wert)
                };
                sum.Sum = inMonths.Where(v => v.ZmType != ts_DataZeitkontenMonat.eZmType.Uebertrag).Sum(v => v.Wert) + sum.Forward;
                return sum;
            }).ToList();
        }

        /// <summary>Per contract the carry-forward into the first month of the closing period and its annual values, as the sum.</summary>
        public static IList<TimeAccountSum> GetSummenListForward(TsDBA connection, PeriodMonth closePeriod, IEnumerable<ts_DataPersContract> contracts, IEnumerable<ts_DataZeitkonten> accounts)
        {
            return GetSummenList(connection, new PeriodMonth(closePeriod.Start, closePeriod.Start), closePeriod, false, contracts, accounts)
                .Select(s => new TimeAccountSum { ContractID = s.ContractID, Forward = s.Forward, Annual = s.Annual, Sum = s.Forward + s.Annual }).ToList();
        }
    }
}
