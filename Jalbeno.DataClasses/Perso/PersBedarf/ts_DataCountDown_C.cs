using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.DataClasses.Perso.PersBedarf
{
    /// <summary>The count-downs of productions and activity types; makes new ones.</summary>
    public class ts_DataCountDown_C : List<ts_DataCountDown>
    {
        private readonly TsDBA m_connection;

        /// <summary>The count-down with the key (-1: none, for a collection that only makes new ones).</summary>
        public ts_DataCountDown_C(TsDBA connection, int countDownId)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataCountDown.SelectSql + " WHERE t.CountDownID = @p0", record => new ts_DataCountDown(connection, record), countDownId));
        }

        public ts_DataCountDown_C(TsDBA connection, IEnumerable<ts_DataStueck> productions, IEnumerable<ts_DataAuffTyp> activityTypes)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere().AddIn("t.Snr", productions.Select(p => p.SNr)).AddIn("t.AuffTNr", activityTypes.Select(t => t.AuffTNr));
            AddRange(connection.Load(ts_DataCountDown.SelectSql + where, record => new ts_DataCountDown(connection, record), where.Values));
        }

        /// <summary>The count-downs of the production, for the activity type, of the kind; what is null does not narrow.</summary>
        public ts_DataCountDown_C(TsDBA connection, ts_DataStueck production, ts_DataAuffTyp forActivityType, ts_DataCountDownArt countDownType)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere();
            if (production != null)
                where.Add("t.Snr = {0}", production.SNr);
            if (forActivityType != null)
                where.Add("t.ForAuffTNr = {0}", forActivityType.AuffTNr);
            if (countDownType != null)
                where.Add("t.CountDownArtID = {0}", countDownType.CountDownArtID);
            AddRange(connection.Load(ts_DataCountDown.SelectSql + where + " ORDER BY t.BeginnOffsetMinutes", record => new ts_DataCountDown(connection, record), where.Values));
        }

        public ts_DataCountDown GetNew()
        {
            var countDown = new ts_DataCountDown(m_connection);
            Add(countDown);
            return countDown;
        }
    }
}
