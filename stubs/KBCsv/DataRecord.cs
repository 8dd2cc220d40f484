// Stand-in for Kent.Boogaart.KBCsv.DataRecord: the values of one CSV line.
using System.Collections.Generic;

namespace Kent.Boogaart.KBCsv
{
    public class DataRecord
    {
        public DataRecord(IList<string> values)
        {
            Values = values;
        }

        public IList<string> Values { get; private set; }
    }
}
