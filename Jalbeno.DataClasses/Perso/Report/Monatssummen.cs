/*
 * Adds up values per contract number and month in a dictionary and reads them back, giving 0 for a
 * pair that was never added.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso.Report
{
    /// <summary>Values of contracts per month.</summary>
    public class Monatssummen
    {
        private readonly Dictionary<KeyValuePair<int, YearMonth>, double> m_values = new Dictionary<KeyValuePair<int, YearMonth>, double>();

        public void Add(ts_DataPersContract contract, YearMonth month, double value)
        {
            var key = new KeyValuePair<int, YearMonth>(contract.VertragsNr, month);
            double sum;
            // When the key is absent, TryGetValue leaves sum at 0, so the first Add just stores
            // the value. Example: adding 5, then 2.5, for the same contract and month gives 7.5.
            // Contracts that share a VertragsNr share entries.
            m_values.TryGetValue(key, out sum);
            m_values[key] = sum + value;
        }

        /// <summary>The value of the contract in the month; 0 when it has none.</summary>
        public double Get(ts_DataPersContract contract, YearMonth month)
        {
            double value;
            return m_values.TryGetValue(new KeyValuePair<int, YearMonth>(contract.VertragsNr, month), out value) ? value : 0;
        }
    }
}
