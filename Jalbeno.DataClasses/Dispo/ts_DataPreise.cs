using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table Preise: a price category, valid from GueltigAb to GueltigBis (open when NULL).</summary>
    public class ts_DataPreise : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.PreisNr, t.Name, t.ShortName, t.GueltigAb, t.GueltigBis, t.LastModified, t.UserModified FROM Preise t";

        internal ts_DataPreise(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            PreisNr = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            ShortName = Field<string>(record, 2);
            GueltigAb = Field<DateTime?>(record, 3);
            GueltigBis = Field<DateTime?>(record, 4);
        }

        public override int Value
        {
            get { return PreisNr; }
        }

        public int PreisNr { get; private set; }

        public string Name { get; private set; }

        public string ShortName { get; private set; }

        internal DateTime? GueltigAb { get; private set; }

        internal DateTime? GueltigBis { get; private set; }
    }
}
