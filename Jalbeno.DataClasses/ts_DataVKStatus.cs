/*
 * Reads one VKStatus row into read-only properties at construction; Name, EnglishName and
 * ShortName are aliases, and the status number serves as Value.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses
{
    /// <summary>One row of the table VKStatus: a sale state of activities.</summary>
    public class ts_DataVKStatus : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.VkStatusNr, t.VKStatusBez, t.VKStatusBez_en, t.VKStatusKurz, t.Aktiv, t.LastModified, t.UserModified FROM VKStatus t";

        internal ts_DataVKStatus(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // Indexes 0 to 4 follow the first five columns of SelectSql, so changing that select
            // means changing these positions.
            VkStatusNr = Field<int>(record, 0);
            VKStatusBez = Field<string>(record, 1);
            VKStatusBez_en = Field<string>(record, 2);
            VKStatusKurz = Field<string>(record, 3);
            Aktiv = Field<bool>(record, 4);
        }

        /// <summary>
        /// Value gives the status number, the row's key.
        /// </summary>
        public override int Value
        {
            get { return VkStatusNr; }
        }

        public int VkStatusNr { get; private set; }

        public string VKStatusBez { get; private set; }

        public string VKStatusBez_en { get; private set; }

        public string VKStatusKurz { get; private set; }

        internal bool Aktiv { get; private set; }

        public string Name
        {
            get { return VKStatusBez; }
        }

        public string EnglishName
        {
            get { return VKStatusBez_en; }
        }

        public string ShortName
        {
            get { return VKStatusKurz; }
        }
    }
}
