using System.Data;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table DienstplanEintragArt: a kind of duty roster entries (the work plan, the wish plan, ...).</summary>
    public class ts_DataDienstplanEintragArt : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.DienstplanEintragArtId, t.Name, t.IsArbeitsplan, t.LastModified, t.UserModified FROM DienstplanEintragArt t";

        internal ts_DataDienstplanEintragArt(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            DienstplanEintragArtId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            IsArbeitsplan = Field<bool>(record, 2);
        }

        public override int Value
        {
            get { return DienstplanEintragArtId; }
        }

        public int DienstplanEintragArtId { get; private set; }

        public string Name { get; private set; }

        /// <summary>Whether the entries of the kind are the work plan (the duties the staff works).</summary>
        public bool IsArbeitsplan { get; private set; }
    }
}
