using System;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungStdSoli_C
    {
        private readonly TsDBA m_connection;

        /// <summary>A new entry (not yet saved).</summary>
        public ts_DataBesetzungStdSoli GetNew()
        {
            return new ts_DataBesetzungStdSoli(m_connection);
        }

        /// <summary>The next free position (BesSort) of the role's basic cast in the season, not below the first one given.</summary>
        public static int GetNextFreeBessort(TsDBA connection, ts_DataBesetzungStd role, ts_DataSpielzeit season, int first)
        {
            object max = connection.ExecuteScalar("SELECT MAX(BesSort) FROM BesetzungStdSoli WHERE RolleID = @p0 AND (SpzNr = 0 OR SpzNr = @p1)", role.Rolleid, season == null ? 0 : season.SpzNr);
            int next = max == null || max == DBNull.Value ? first : Convert.ToInt32(max) + 1;
            return Math.Max(next, first);
        }
    }
}
