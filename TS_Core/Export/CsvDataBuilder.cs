using System;
using System.Linq;

namespace Jalbeno.Core.Export
{
    /// <summary>
    /// Builds the records of one CSV file: the subclass names each column with the function that
    /// reads its value from a data item; header and data rows follow that column order.
    /// </summary>
    public abstract class CsvDataBuilder<T>
    {
        private Tuple<string, Func<T, object>>[] m_functions;

        protected abstract Tuple<string, Func<T, object>>[] InitializeFunctions();

        private Tuple<string, Func<T, object>>[] Functions
        {
            get { return m_functions ?? (m_functions = InitializeFunctions()); }
        }

        public string[] GetHeader()
        {
            return Functions.Select(f => f.Item1).ToArray();
        }

        /// <summary>The values of one item; null values become empty strings.</summary>
        public string[] GetData(T data)
        {
            return Functions.Select(f => Convert.ToString(f.Item2(data))).ToArray();
        }
    }
}
