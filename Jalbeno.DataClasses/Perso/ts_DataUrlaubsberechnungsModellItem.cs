/*
 * Holds one tier of a leave calculation model, read from UrlaubsberechnungsModellItem: the model
 * it belongs to, a Jahr value and a number of Tage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table UrlaubsberechnungsModellItem: a tier of a leave model.</summary>
    public partial class ts_DataUrlaubsberechnungsModellItem : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ItemID, t.ModellID, t.Jahr, t.Tage, t.LastModified, t.UserModified FROM UrlaubsberechnungsModellItem t";

        internal ts_DataUrlaubsberechnungsModellItem(TsDBA connection) : base(connection)
        {
        }

        /// <summary>
        /// Reads positions 0 to 3 of SelectSql into the four properties, so the order of the select
        /// list and the order of these reads must stay the same.
        /// </summary>
        internal ts_DataUrlaubsberechnungsModellItem(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ItemID = Field<int>(record, 0);
            ModellID = Field<int>(record, 1);
            Jahr = Field<int>(record, 2);
            Tage = Field<int>(record, 3);
        }

        /// <summary>
        /// Value exposes ItemID as the identifying number.
        /// </summary>
        public override int Value
        {
            get { return ItemID; }
        }

        public int ItemID { get; internal set; }

        public int ModellID { get; internal set; }

        public int Jahr { get; internal set; }

        public int Tage { get; internal set; }
    }
}
