/*
 * Maps one note resource row onto read-only properties, reading the record by position. The
 * resource type is kept only as its id and is resolved through the basic cache on each read of
 * ResourceType.
 */
using System.Data;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table NoteResource: how many pieces of a kind of note material a work version has.</summary>
    public class ts_DataNoteResource : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.NoteResourceId, t.WorkVersionId, t.ResourceTypeId, t.NoteCount, t.LastModified, t.UserModified FROM NoteResource t";

        internal ts_DataNoteResource(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            NoteResourceId = Field<int>(record, 0);
            WorkVersionId = Field<int>(record, 1);
            ResourceTypeId = Field<int>(record, 2);
            // The NoteCount column is exposed as Count.
            Count = Field<int>(record, 3);
        }

        public override int Value
        {
            get { return NoteResourceId; }
        }

        public int NoteResourceId { get; private set; }

        public int WorkVersionId { get; private set; }

        public int ResourceTypeId { get; private set; }

        public ts_DataNoteResourceType ResourceType
        {
            // Looked up by primary key in the cache every time; nothing is held in the instance.
            get { return ts_evt.BasicCache.GetDataByPK<ts_DataNoteResourceType>(ts_BasicData.ts_DataNoteResourceType, ResourceTypeId); }
        }

        public int Count { get; private set; }
    }
}
