/*
 * Builds a table of sums per person at construction, with every known sum set at 0 for each
 * person. Callers read and change the values through GetSumSets.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Chor
{
    /// <summary>The sums of the planner's persons: per person a value for each sum set (0 until one is given).</summary>
    public class CastSumDAL
    {
        private readonly Dictionary<ts_DataPersonal, Dictionary<SumSet, double>> m_sums = new Dictionary<ts_DataPersonal, Dictionary<SumSet, double>>();

        public CastSumDAL(IEnumerable<ts_DataPersonal> persons, IList<SumSet> sums)
        {
            SumList = sums;
            foreach (ts_DataPersonal person in persons)
            {
                var values = new Dictionary<SumSet, double>();
                // Each person starts with an entry of 0 for every sum set. A duplicate person
                // replaces the earlier entry.
                foreach (SumSet sum in sums)
                    values[sum] = 0d;
                m_sums[person] = values;
            }
        }

        public IList<SumSet> SumList { get; private set; }

        public IDictionary<SumSet, double> GetSumSets(ts_DataPersonal person)
        {
            Dictionary<SumSet, double> values;
            // Known persons get their stored dictionary, so writes change the stored sums. An
            // unknown person gets a new empty dictionary that is not stored, so writes to it are
            // lost.
            return m_sums.TryGetValue(person, out values) ? values : new Dictionary<SumSet, double>();
        }
    }
}
