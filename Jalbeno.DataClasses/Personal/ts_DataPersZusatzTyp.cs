using System;
using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersZusatzTyp: a type of additional person data (a named field of a data type).</summary>
    public class ts_DataPersZusatzTyp : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.PersZDTypID, t.Bez, t.Typ, t.Bemerkung, t.LastModified, t.UserModified FROM PersZusatzTyp t";

        internal ts_DataPersZusatzTyp(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            PersZDTypID = Field<int>(record, 0);
            Bez = Field<string>(record, 1);
            Typ = Field<ZusatzdatenTyp>(record, 2);
            Bemerkung = Field<string>(record, 3);
        }

        public override int Value
        {
            get { return PersZDTypID; }
        }

        public int PersZDTypID { get; private set; }

        public string Bez { get; private set; }

        public ZusatzdatenTyp Typ { get; private set; }

        /// <summary>What the field is for (shown as a hint).</summary>
        public string Bemerkung { get; private set; }

        public override string ToString()
        {
            return Bez;
        }

        /// <summary>The .NET type of the values.</summary>
        public Type NetType
        {
            get
            {
                switch (Typ)
                {
                    case ZusatzdatenTyp.Boolean:
                        return typeof(bool);
                    case ZusatzdatenTyp.Integer:
                        return typeof(int);
                    case ZusatzdatenTyp.Date:
                        return typeof(DateTime);
                    default:
                        return typeof(string);
                }
            }
        }

        public enum ZusatzdatenTyp
        {
            String = 0,
            Integer = 1,
            Date = 2,
            Boolean = 3,
            Datetime = Date,
            /// <summary>No type (an unset field of a search).</summary>
            None = -1
        }
    }
}
