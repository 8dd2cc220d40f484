/*
 * Maps one CastStatus row to a read-only object whose constructor takes its fields by column
 * position from SelectSql. Value and ToString give the number and the name. The partial part adds
 * ForeColor and Sort, which are loaded by a separate query on first access.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table CastStatus: a state of a cast entry.</summary>
    [DataClass("Cast states")]
    public partial class ts_DataCastStatus : ts_DataClass
    {
        /// <summary>
        /// The constructor reads columns 0 to 3 by position, so any change to this column list must
        /// change those indexes too.
        /// </summary>
        internal const string SelectSql = "SELECT t.CastStatusID, t.Name, t.NameShort, t.StatusTyp, t.LastModified, t.UserModified FROM CastStatus t";

        internal ts_DataCastStatus(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CastStatusID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            NameShort = Field<string>(record, 2);
            CastStatus = Field<CastStatusTyp>(record, 3);
        }

        public string NameShort { get; private set; }

        /// <summary>The kind of the state, as the program treats it.</summary>
        public CastStatusTyp CastStatus { get; private set; }

        /// <summary>
        /// Value is the key CastStatusID, as in the other data classes.
        /// </summary>
        public override int Value
        {
            get { return CastStatusID; }
        }

        [Berichtsausgabe("Cast state no.")]
        public int CastStatusID { get; private set; }

        [Berichtsausgabe("Cast state")]
        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }

        public enum CastStatusTyp
        {
            /// <summary>
            /// ERedy below has the same value 1, so a StatusTyp of 1 compares equal to both names.
            /// </summary>
            STATUS_OK = 1,

            // The kinds part 023 asks for.
            ERedy = STATUS_OK,
            confirmed = 2,
            edCastStatus_staffing_active = 3
        }
    }
}
