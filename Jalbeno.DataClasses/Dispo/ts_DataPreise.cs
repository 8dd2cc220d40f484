using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table Preise: a price category, valid from GueltigAb to GueltigBis (open when NULL).</summary>
    [DataClass("Price categories")]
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

        [Berichtsausgabe("Price category no.")]
        public int PreisNr { get; private set; }

        [Berichtsausgabe("Price category")]
        public string Name { get; private set; }

        [Berichtsausgabe("Short name")]
        public string ShortName { get; private set; }

        internal DateTime? GueltigAb { get; private set; }

        internal DateTime? GueltigBis { get; private set; }
    }
}
