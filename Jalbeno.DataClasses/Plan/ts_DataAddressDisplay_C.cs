using System.Collections.Generic;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>The parts of a column of an address list, in their order.</summary>
    public class ts_DataAddressDisplay_C : List<ts_DataAddressDisplay>
    {
        private readonly TsDBA m_connection;

        public ts_DataAddressDisplay_C(TsDBA connection, int addressPlanColId)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataAddressDisplay.SelectSql + " WHERE t.AddressPlanColId = @p0 ORDER BY t.Sort, t.AddressDisplayId", r => new ts_DataAddressDisplay(connection, r), addressPlanColId));
        }

        /// <summary>A new part (not yet stored).</summary>
        public ts_DataAddressDisplay GetNew()
        {
            return new ts_DataAddressDisplay(m_connection) { Sort = 0, FontSize = 10 };
        }

        /// <summary>Adds a new part showing the field (path), "[value]" as its text.</summary>
        public ts_DataAddressDisplay Add(string contentPath)
        {
            ts_DataAddressDisplay display = GetNew();
            display.ContentPath = contentPath;
            display.Composite = "[value]";
            Add(display);
            return display;
        }
    }
}
