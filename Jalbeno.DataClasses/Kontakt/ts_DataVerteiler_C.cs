using System.Collections.Generic;

namespace Jalbeno.DataClasses.Kontakt
{
    /// <summary>Creates distribution lists.</summary>
    public class ts_DataVerteiler_C : List<ts_DataVerteiler>
    {
        private readonly TsDBA m_connection;

        public ts_DataVerteiler_C(TsDBA connection)
        {
            m_connection = connection;
        }

        /// <summary>A new list, added to the collection and written by its Save.</summary>
        public ts_DataVerteiler GetNew()
        {
            ts_DataVerteiler verteiler = new ts_DataVerteiler(m_connection);
            Add(verteiler);
            return verteiler;
        }
    }
}
