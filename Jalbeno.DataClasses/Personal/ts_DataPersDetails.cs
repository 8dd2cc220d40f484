using System;
using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersDetails: the personal details of a person (birth date and place, social security number).</summary>
    public class ts_DataPersDetails : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.PersNr, t.Geburtsdatum, t.Geburtsort, t.VersNr, t.LastModified, t.UserModified FROM PersDetails t";

        internal ts_DataPersDetails(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            PersNr = Field<int>(record, 0);
            Geburtsdatum = Field<DateTime?>(record, 1);
            Geburtsort = Field<string>(record, 2);
            VersNr = Field<string>(record, 3);
        }

        public override int Value
        {
            get { return PersNr; }
        }

        internal int PersNr { get; private set; }

        public DateTime? Geburtsdatum { get; private set; }

        public string Geburtsort { get; private set; }

        /// <summary>The social security number.</summary>
        public string VersNr { get; private set; }
    }
}
