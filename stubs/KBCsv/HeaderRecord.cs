// Stand-in for Kent.Boogaart.KBCsv.HeaderRecord: the column names of a CSV file.
using System.Collections.Generic;

namespace Kent.Boogaart.KBCsv
{
    public class HeaderRecord
    {
        public HeaderRecord(IList<string> values)
        {
            Values = values;
        }

        public IList<string> Values { get; private set; }
    }
}
