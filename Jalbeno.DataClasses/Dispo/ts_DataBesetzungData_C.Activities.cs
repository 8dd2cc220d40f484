using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungData_C
    {
        /// <summary>A new entry of the role in the activity (not saved); its person is set afterwards.</summary>
        public ts_DataBesetzungData GetNew(ts_DataAuff activity, ts_DataBesetzungStd role)
        {
            var cast = GetNew(activity, role, null, 0);
            Add(cast);
            return cast;
        }

        /// <summary>The activities of the cast entries, each once, loaded together and handed to the entries.</summary>
        public ts_DataAuff_C LoadActivities()
        {
            var activities = new ts_DataAuff_C(m_connection);
            int[] numbers = this.Select(c => c.AuffNr).Distinct().ToArray();
            if (numbers.Length > 0)
            {
                SqlWhere where = new SqlWhere().AddIn("t.AuffNr", numbers);
                activities.AddRange(m_connection.Load(ts_DataAuff.SelectSql + where, record => new ts_DataAuff(m_connection, record), where.Values));
            }
            var byNumber = activities.ToDictionary(a => a.AuffNr);
            foreach (ts_DataBesetzungData cast in this)
            {
                ts_DataAuff activity;
                if (byNumber.TryGetValue(cast.AuffNr, out activity))
                    cast.Auff = activity;
            }
            return activities;
        }
    }
}
