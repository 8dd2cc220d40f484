/*
 * Loads the note resource rows of one work version at construction, ordered by NoteResourceId. A
 * version with no rows leaves the list empty.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The note resources of a work version.</summary>
    public class ts_DataNoteResource_C : List<ts_DataNoteResource>
    {
        public ts_DataNoteResource_C(TsDBA connection, int workVersionId)
        {
            AddRange(connection.Load(ts_DataNoteResource.SelectSql + " WHERE t.WorkVersionId = @p0 ORDER BY t.NoteResourceId", record => new ts_DataNoteResource(connection, record), workVersionId));
        }
    }
}
