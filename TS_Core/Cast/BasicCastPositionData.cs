using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Dispo.Cast
{
    /// <summary>A position of a role's basic cast in a season (none for a role without basic cast).</summary>
    public class BasicCastPositionData
    {
        public BasicCastPositionData(ts_DataBesetzungStd role, int sort, ts_DataBesetzungStdSoli basicCast, ts_DataSpielzeit season, ts_DataRole_Season roleSeason)
        {
            Role = role;
            Sort = sort;
            BasicCast = basicCast;
            Season = season;
            RoleSeason = roleSeason;
        }

        public ts_DataBesetzungStd Role { get; private set; }

        public int Sort { get; private set; }

        /// <summary>The basic cast entry of the position; null when the role has none.</summary>
        public ts_DataBesetzungStdSoli BasicCast { get; private set; }

        public ts_DataSpielzeit Season { get; private set; }

        /// <summary>The role in the season with the fee of an unnamed guest; null when it has none.</summary>
        public ts_DataRole_Season RoleSeason { get; private set; }
    }
}
