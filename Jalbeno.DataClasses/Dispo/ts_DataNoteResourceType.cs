using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table NoteResourceType: a kind of note material (full score, vocal score, parts, ...).</summary>
    public class ts_DataNoteResourceType : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ResourceTypeId, t.Name, t.LastModified, t.UserModified FROM NoteResourceType t";

        internal ts_DataNoteResourceType(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ResourceTypeId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
        }

        public override int Value
        {
            get { return ResourceTypeId; }
        }

        public int ResourceTypeId { get; private set; }

        public string Name { get; private set; }
    }
}
