using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table RepArt: how a person masters a role of the repertoire (e.g. first or second cast).</summary>
    public class ts_DataRepArt : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.RepArtID, t.Name, t.LastModified, t.UserModified FROM RepArt t";

        internal ts_DataRepArt(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            RepArtID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
        }

        public override int Value
        {
            get { return RepArtID; }
        }

        public int RepArtID { get; private set; }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
