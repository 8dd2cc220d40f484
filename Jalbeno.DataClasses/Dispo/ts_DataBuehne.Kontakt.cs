namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBuehne
    {
        /// <summary>The short name of the stage (column ShortName; its name when it has none).</summary>
        public string ShortName
        {
            get
            {
                object shortName = Connection.ExecuteScalar("SELECT t.ShortName FROM Buehne t WHERE t.Nr = @p0", Nr);
                return string.IsNullOrEmpty(shortName as string) ? Name : (string)shortName;
            }
        }
    }
}
