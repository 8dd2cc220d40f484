using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso.Summen
{
    /// <summary>
    /// Sums of the duty roster of contracts in a period (entries of one kind), one row per contract; the
    /// static part caches sums of the time accounts and is cleared when the main window reloads.
    /// </summary>
    public class SummenDAL
    {
        private static readonly Dictionary<string, decimal> s_sums = new Dictionary<string, decimal>();

        private readonly Zeitraum m_period;
        private readonly IList<ts_DataPersContract> m_contracts;
        private readonly ts_DataDienstplanEintragArt m_art;

        public SummenDAL(Zeitraum period, IEnumerable<ts_DataPersContract> contracts, ts_DataDienstplanEintragArt art)
        {
            m_period = period;
            m_contracts = contracts.ToList();
            m_art = art;
        }

        public static void Clear()
        {
            lock (s_sums)
            {
                s_sums.Clear();
            }
        }

        /// <summary>The sum of each contract that has entries in the period.</summary>
        public IList<SumData> GetDataReader(SumArt sumArt)
        {
            TsDBA connection = Global.ts_evt.aktConnection;
            SqlWhere where = new SqlWhere();
            where.Add("e.Datum >= {0} AND e.Datum < {1}", m_period.Start.Date, ts_DataClass.DayAfter(m_period.End));
            where.AddIn("e.ContractID", m_contracts.Select(c => c.VertragsNr));
            if (m_art != null)
                where.Add("e.DienstplanEintragArtId = {0}", m_art.DienstplanEintragArtId);
            if (sumArt == SumArt.sumMinPlus)
                where.AddRaw("e.Minutes > 0");
            return connection.Load("SELECT e.ContractID, SUM(e.Minutes) FROM DienstplanEintrag e" + where + " GROUP BY e.ContractID",
                record => new SumData(Convert.ToInt32(record.GetValue(0)), Convert.ToDecimal(record.GetValue(1))), where.Values);
        }

        /// <summary>What is summed.</summary>
        public enum SumArt
        {
            /// <summary>The minutes of all entries.</summary>
            sumMin = 0,

            /// <summary>The minutes of the entries with working time.</summary>
            sumMinPlus = 1
        }

        /// <summary>The sum of a contract.</summary>
        public class SumData
        {
            public SumData(int vertragsNr, decimal summe)
            {
                VertragsNr = vertragsNr;
                Summe = summe;
            }

            public int VertragsNr { get; private set; }

            public decimal Summe { get; private set; }
        }
    }
}
