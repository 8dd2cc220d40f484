using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table Typ: a genre of productions or a type of work.</summary>
    [DataClass("Genres")]
    public partial class ts_DataTyp : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.TypID, t.Name, t.SparteID, t.IsSpezialEvent, t.WorkTyp, t.LastModified, t.UserModified FROM Typ t";

        internal ts_DataTyp(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            TypID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            SparteID = Field<int>(record, 2);
            IsSpezialEvent = Field<bool>(record, 3);
            WorkTyp = Field<WorkTyps>(record, 4);
        }

        public override int Value
        {
            get { return TypID; }
        }

        [Berichtsausgabe("Genre no.")]
        public int TypID { get; private set; }

        [Berichtsausgabe("Genre")]
        public string Name { get; private set; }

        [Berichtsausgabe("Branch no.")]
        [TableRelation(typeof(ts_DataSparte), "Branch no.", "Branch no.")]
        public int SparteID { get; private set; }

        public bool IsSpezialEvent { get; private set; }

        public WorkTyps WorkTyp { get; private set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>What a type is used for (flags).</summary>
        [Flags]
        public enum WorkTyps
        {
            None = 0,
            /// <summary>A genre of productions and of musical works.</summary>
            Genre = 1,
            Play = Genre,
            Production = Genre,
            Productions = Genre,
            Stueck = Genre,
            /// <summary>A type of work time.</summary>
            Arbeitszeit = 2,
            Aufgabe = Arbeitszeit,
            WorkTyp = Genre
        }
    }
}
