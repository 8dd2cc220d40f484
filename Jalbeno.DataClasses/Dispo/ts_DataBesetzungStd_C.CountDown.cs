using Jalbeno.DataClasses.Perso.PersBedarf;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungStd_C
    {
        private readonly ts_DataCountDown m_countDown;

        /// <summary>The demands (jobs) of the count-down, by position; none for a new count-down.</summary>
        public ts_DataBesetzungStd_C(TsDBA connection, ts_DataCountDown countDown)
        {
            m_connection = connection;
            m_countDown = countDown;
            if (!countDown.IsNew)
                AddRange(connection.Load(ts_DataBesetzungStd.SelectSql + " WHERE t.CountDownID = @p0 ORDER BY t.Pos", record => new ts_DataBesetzungStd(connection, record), countDown.CountDownID));
        }

        /// <summary>Points the demands at the count-down again and at its production (after the count-down was moved to another).</summary>
        public void Invalidate()
        {
            if (m_countDown == null)
                return;
            foreach (ts_DataBesetzungStd job in this)
            {
                job.CountDown = m_countDown;
                job.Stueck = m_countDown.Stueck;
            }
        }
    }
}
