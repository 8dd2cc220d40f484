/*
 * Maps one Abo_Auff row, which links an activity (AuffNr) to a season subscription (AboNr).
 * Subscription loads the ts_DataAboSpz with that AboNr on first read and keeps it. zuAboNr then
 * reaches the subscription number through that object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table Abo_Auff: an activity in a season subscription (AboNr).</summary>
    [DataClass("Activity subscriptions")]
    public class ts_DataAbo_Auff : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.AboAuffID, t.AboNr, t.AuffNr, t.LastModified, t.UserModified FROM Abo_Auff t";

        internal ts_DataAbo_Auff(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            AboAuffID = Field<int>(record, 0);
            AboNr = Field<int>(record, 1);
            AuffNr = Field<int>(record, 2);
        }

        public override int Value
        {
            get { return AboAuffID; }
        }

        internal int AboAuffID { get; private set; }

        [Berichtsausgabe("Season subscription no.")]
        public int AboNr { get; private set; }

        [Berichtsausgabe("Activity no.")]
        public int AuffNr { get; private set; }

        private ts_DataAboSpz m_subscription;

        /// <summary>The season subscription.</summary>
        public ts_DataAboSpz Subscription
        {
            get
            {
                // Only a found subscription is kept: when no row matches, the field stays null and
                // every later read queries again.
                return m_subscription ?? (m_subscription = Connection.Load(ts_DataAboSpz.SelectSql + " WHERE t.AboNr = @p0", record => new ts_DataAboSpz(Connection, record), AboNr).FirstOrDefault());
            }
        }

        /// <summary>The subscription the season subscription belongs to.</summary>
        [Berichtsausgabe("Subscription no.")]
        [TableRelation(typeof(ts_DataAbo), "Subscription no.", "Subscription no.")]
        public int zuAboNr
        {
            // Without a matching season subscription the number is 0. This read also loads
            // Subscription if it has not been loaded yet.
            get { return Subscription == null ? 0 : Subscription.ZuAbo; }
        }
    }
}
