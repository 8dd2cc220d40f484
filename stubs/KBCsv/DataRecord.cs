// Stand-in for Kent.Boogaart.KBCsv.DataRecord: the values of one CSV line.
using System.Collections.Generic;

namespace Kent.Boogaart.KBCsv
{
    public class DataRecord
    {
        private readonly HeaderRecord m_header;

        public DataRecord(HeaderRecord header, IList<string> values)
        {
            m_header = header;
            Values = values;
        }

        public IList<string> Values { get; private set; }

        /// <summary>The value of the column of the header with the name.</summary>
        public string this[string columnName]
        {
            get
            {
                int index = m_header == null ? -1 : m_header.Values.IndexOf(columnName);
                if (index < 0 || index >= Values.Count)
                    throw new System.ArgumentException("There is no column " + columnName + ".", "columnName");
                return Values[index];
            }
        }
    }
}
