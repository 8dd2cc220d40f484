using System;
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table Address: an address of a person.</summary>
    public class ts_DataAddress : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.AddressID, t.PersNr, t.Str, t.Plz, t.Ort, t.Land, t.Co, t.Sort, t.LastModified, t.UserModified FROM Address t";

        internal ts_DataAddress(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            AddressID = Field<int>(record, 0);
            PersNr = Field<int>(record, 1);
            Str = Field<string>(record, 2);
            Plz = Field<string>(record, 3);
            Ort = Field<string>(record, 4);
            Land = Field<string>(record, 5);
            Co = Field<string>(record, 6);
            Sort = Field<int>(record, 7);
        }

        public override int Value
        {
            get { return AddressID; }
        }

        internal int AddressID { get; private set; }

        internal int PersNr { get; private set; }

        public string Str { get; private set; }

        public string Plz { get; private set; }

        public string Ort { get; private set; }

        public string Land { get; private set; }

        public string Co { get; private set; }

        internal int Sort { get; private set; }

        /// <summary>The person the address belongs to.</summary>
        public ts_DataPersonal Parent
        {
            get { return Connection.Load(ts_DataPersonal.SelectSql + " WHERE t.PersNr = @p0", record => new ts_DataPersonal(Connection, record), PersNr).FirstOrDefault(); }
        }
    }
}
