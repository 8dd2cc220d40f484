namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungStdSoli
    {
        /// <summary>The note on the basic cast (column Note).</summary>
        public string Note
        {
            get { return System.Convert.ToString(Connection.ExecuteScalar("SELECT t.Note FROM BesetzungStdSoli t WHERE t.BesetzungStdSoliID = @p0", Value)); }
        }
    }
}
