/*
 * Loads the creators of one work, ordered by WorkCreatorId. The internal constructor also gives
 * each creator its work, so reading Work needs no further query. GetNew returns an unstored
 * creator that is not added to the list.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The creators of a work (none for -1).</summary>
    public class ts_DataWorkCreator_C : List<ts_DataWorkCreator>
    {
        private readonly TsDBA m_connection;

        public ts_DataWorkCreator_C(TsDBA connection, int workId)
        {
            m_connection = connection;
            // A workId no row has, such as -1, yields an empty list.
            AddRange(connection.Load(ts_DataWorkCreator.SelectSql + " WHERE t.WorkId = @p0 ORDER BY t.WorkCreatorId", record => new ts_DataWorkCreator(connection, record), workId));
        }

        internal ts_DataWorkCreator_C(TsDBA connection, int workId, ts_DataWork work)
            : this(connection, workId)
        {
            // Runs after the base constructor has filled the list.
            ForEach(c => c.AttachWork(work));
        }

        /// <summary>A new creator, inserted by its Save.</summary>
        public ts_DataWorkCreator GetNew()
        {
            return new ts_DataWorkCreator(m_connection);
        }
    }
}
