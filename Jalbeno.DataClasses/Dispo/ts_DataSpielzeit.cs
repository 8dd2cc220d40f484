using System;
using System.Data;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table Spielzeit: a season with its period.</summary>
    public partial class ts_DataSpielzeit : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.SpzNr, t.Name, t.Start, t.Ende, t.IsRehearsalSeason, t.StartOrchester, t.LastModified, t.UserModified FROM Spielzeit t";

        internal ts_DataSpielzeit(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            SpzNr = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            Start = Field<DateTime>(record, 2);
            Ende = Field<DateTime>(record, 3);
            IsRehearsalSeason = Field<bool>(record, 4);
            StartOrchester = Field<DateTime?>(record, 5) ?? Start;
        }

        public override int Value
        {
            get { return SpzNr; }
        }

        public int SpzNr { get; private set; }

        public string Name { get; private set; }

        /// <summary>The name under which 030's demand planning shows the season.</summary>
        public string SpzBez
        {
            get { return Name; }
        }

        public DateTime Start { get; private set; }

        public DateTime Ende { get; private set; }

        /// <summary>The day the orchestra's season starts; the season's start when none is set.</summary>
        public DateTime StartOrchester { get; private set; }

        /// <summary>The rehearsal season, which holds productions still in rehearsal.</summary>
        internal bool IsRehearsalSeason { get; private set; }

        /// <summary>The season "none" (SpzNr 0), to which rows belong that hold no season.</summary>
        internal ts_DataSpielzeit(TsDBA connection, int spzNr, string name) : base(connection)
        {
            SpzNr = spzNr;
            Name = name;
        }

        public Zeitraum Period
        {
            get { return new Zeitraum(Start, Ende); }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
