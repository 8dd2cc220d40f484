namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataRolleLeitung
    {
        /// <summary>A category of the leading team (Leitung).</summary>
        public bool IsLeading
        {
            get { return Leitungsgruppe == RollenBereich.Leitung; }
        }

        /// <summary>A category of the collective (the choir).</summary>
        public bool IsCollective
        {
            get { return !IsLeading && CastType == eInVst.Chorus; }
        }

        /// <summary>A category of soloists: the actors and singers outside the collective.</summary>
        public bool IsSoli
        {
            get { return !IsLeading && !IsCollective; }
        }
    }
}
