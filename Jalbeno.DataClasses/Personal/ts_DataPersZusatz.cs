/*
 * Maps a PersZusatz row, which holds one value of additional person data in one of three value
 * columns. The type, from the basic data cache, decides which column Wert reads. Setting Wert
 * fills the column that fits the runtime type of the value and clears the other two. ToString,
 * ZDValue and Bezeichnung all derive their text from Typ and Wert.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersZusatz: a value of additional person data; which value column is used depends on the type.</summary>
    public class ts_DataPersZusatz : ts_DataRecord
    {
        /// <summary>
        /// Only one of the three value columns is expected to hold data. The setter of Wert keeps
        /// it that way.
        /// </summary>
        private static readonly string[] s_columns = { "PersNr", "PersZDTypID", "ValueString", "ValueInt", "ValueDateTime" };
        internal static readonly string SelectSql = Select("PersZusatz", "PersZusatzID", s_columns);

        internal ts_DataPersZusatz(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPersZusatz(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "PersZusatz"; } }

        protected override string KeyColumn { get { return "PersZusatzID"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int PersNr
        {
            get { return Get<int>("PersNr"); }
            set { Set("PersNr", value); }
        }

        public int PersZDTypID
        {
            get { return Get<int>("PersZDTypID"); }
            set { Set("PersZDTypID", value); }
        }

        public string ValueString
        {
            get { return Get<string>("ValueString"); }
            set { Set("ValueString", value); }
        }

        public int? ValueInt
        {
            get { return Get<int?>("ValueInt"); }
            set { Set("ValueInt", value); }
        }

        public DateTime? ValueDateTime
        {
            get { return Get<DateTime?>("ValueDateTime"); }
            set { Set("ValueDateTime", value); }
        }

        /// <summary>The type of the value (from the cached types).</summary>
        public ts_DataPersZusatzTyp Typ
        {
            // Looks up the cached type with the same PersZDTypID, which gives null for an unknown
            // id or 0.
            get { return ts_evt.BasicCache.GetData_C<ts_DataPersZusatzTyp_C>(ts_BasicData.PersonalAdditionalType).FirstOrDefault(t => t.PersZDTypID == PersZDTypID); }
            set { PersZDTypID = value == null ? 0 : value.PersZDTypID; }
        }

        /// <summary>The name of the type.</summary>
        public string Bezeichnung
        {
            // An empty string when the type is not found.
            get { return Typ == null ? string.Empty : Typ.Bez; }
        }

        /// <summary>The person the value belongs to.</summary>
        public ts_DataPersonal Personal
        {
            get { return ts_DataPersonal.Load(Connection, PersNr); }
            set { PersNr = value == null ? 0 : value.PersNr; }
        }

        /// <summary>The value as text.</summary>
        public string ZDValue
        {
            get { return ToString(); }
        }

        /// <summary>The value in the column of its type.</summary>
        public object Wert
        {
            get
            {
                // Read once, because each read of Typ searches the cache again.
                ts_DataPersZusatzTyp typ = Typ;
                // Date and Datetime types use ValueDateTime, and Integer and Boolean types use
                // ValueInt. Any other type, or a missing type, uses ValueString.
                if (typ != null && (typ.Typ == ts_DataPersZusatzTyp.ZusatzdatenTyp.Date || typ.Typ == ts_DataPersZusatzTyp.ZusatzdatenTyp.Datetime))
                    return ValueDateTime;
                if (typ != null && (typ.Typ == ts_DataPersZusatzTyp.ZusatzdatenTyp.Integer || typ.Typ == ts_DataPersZusatzTyp.ZusatzdatenTyp.Boolean))
                    return ValueInt;
                return ValueString;
            }
            set
            {
                // Each assignment sets one column and clears the other two. For example, true
                // gives ValueInt 1 with the others null, and a double sets all three to null.
                ValueString = value is string ? (string)value : null;
                // A bool is stored as 1 or 0. Read back under a Boolean type, Wert gives the int,
                // not a bool.
                ValueInt = value is int ? (int)value : value is bool ? ((bool)value ? 1 : 0) : (int?)null;
                ValueDateTime = value is DateTime ? (DateTime)value : (DateTime?)null;
            }
        }

        public override string ToString()
        {
            // Convert.ToString turns a null value into an empty string. Dates and numbers are
            // formatted with the current culture.
            return Convert.ToString(Wert);
        }
    }
}
