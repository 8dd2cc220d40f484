namespace Jalbeno.DataClasses.Security
{
    public partial class ts_DataUser
    {
        /// <summary>The id of the user's primary group; null when the user has none.</summary>
        public int? PrimaerGruppeID
        {
            get
            {
                ts_DataGroup group = PrimaerGruppe;
                return group == null ? (int?)null : group.GruppeID;
            }
        }
    }
}
