using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.Framework.Tools.FeierTage;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table Feiertag: a public holiday and how it is treated.</summary>
    public partial class ts_DataFeiertag : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.Datum, t.Bezeichnung, t.Art, t.LastModified, t.UserModified FROM Feiertag t";

        internal ts_DataFeiertag(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataFeiertag(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            Datum = Field<DateTime>(record, 0);
            Bezeichnung = Field<string>(record, 1);
            Art = Field<ts_FeiertagArt>(record, 2);
        }

        /// <summary>The key of the row: the date as yyyyMMdd.</summary>
        public override int Value
        {
            get { return Datum.Year * 10000 + Datum.Month * 100 + Datum.Day; }
        }

        public DateTime Datum { get; internal set; }

        public string Bezeichnung { get; internal set; }

        public ts_FeiertagArt Art { get; internal set; }

        public override string ToString()
        {
            return Bezeichnung;
        }
    }
}
