using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>A person to cast into a role at a position (YPos); Sort orders the casts of a role.</summary>
    public class CastInfo
    {
        public CastInfo(ts_DataPersonal person, ts_DataBesetzungStd role, int yPos, int sort)
        {
            Person = person;
            Role = role;
            YPos = yPos;
            Sort = sort;
        }

        public ts_DataPersonal Person { get; private set; }

        public ts_DataBesetzungStd Role { get; private set; }

        public int YPos { get; private set; }

        public int Sort { get; private set; }
    }
}
