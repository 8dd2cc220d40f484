using System.Data;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table Zeitkonten: a time account (overtime, leave, ...) of the staff.</summary>
    public partial class ts_DataZeitkonten : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ZeitKtoNr, t.Name, t.LastModified, t.UserModified FROM Zeitkonten t";

        internal ts_DataZeitkonten(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ZeitKtoNr = Field<int>(record, 0);
            Name = Field<string>(record, 1);
        }

        public override int Value
        {
            get { return ZeitKtoNr; }
        }

        public int ZeitKtoNr { get; private set; }

        public string Name { get; private set; }
    }
}
