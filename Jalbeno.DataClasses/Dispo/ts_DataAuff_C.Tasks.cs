using System;
using System.Linq;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataAuff_C
    {
        /// <summary>An empty collection to make new activities with GetNew.</summary>
        public ts_DataAuff_C(TsDBA connection)
        {
            m_connection = connection;
        }

        /// <summary>A new activity of today without stage; it is added to the collection and written by its Save.</summary>
        public ts_DataAuff GetNew()
        {
            ts_DataAuff activity = GetNew(DateTime.Today, null);
            Add(activity);
            return activity;
        }

        /// <summary>The right of the logged-in user on the activities.</summary>
        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("Auff", SQLRight.Write);
        }

        /// <summary>Loads the sub-activities (count-down steps) of all activities with one query.</summary>
        public void LoadCountdowns()
        {
            SqlWhere where = new SqlWhere().AddIn("t.ParentAuffNr", this.Select(a => a.AuffNr));
            ILookup<int?, ts_DataAuff> subs = m_connection.Load(ts_DataAuff.SelectSql + where + " ORDER BY t.Datum, t.VonZeit", record => new ts_DataAuff(m_connection, record), where.Values)
                .ToLookup(a => a.ParentActivityId);
            foreach (ts_DataAuff activity in this)
                activity.Countdowns = subs[activity.AuffNr].ToList();
        }
    }
}
