using System.Collections.Generic;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>Creates plan column layouts.</summary>
    public class ts_DataPlanLayout_C : List<ts_DataPlanLayout>
    {
        private readonly TsDBA m_connection;

        public ts_DataPlanLayout_C(TsDBA connection)
        {
            m_connection = connection;
        }

        /// <summary>A new layout, added to the collection and written by its Save.</summary>
        public ts_DataPlanLayout GetNew()
        {
            ts_DataPlanLayout layout = new ts_DataPlanLayout(m_connection);
            Add(layout);
            return layout;
        }
    }
}
