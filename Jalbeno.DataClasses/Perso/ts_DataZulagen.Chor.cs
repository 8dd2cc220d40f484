namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataZulagen
    {
        private double? m_defaultAmount;

        /// <summary>The amount the bonus is entered with per activity (Zulagen.DefaultAmount, read on first use); none for a cancelled activity.</summary>
        public double GetDefaultAmountForActivity(Dispo.ts_DataAuff activity)
        {
            if (activity == null || activity.Status == Dispo.ts_AuffStatus.Abgesagt)
                return 0;
            if (m_defaultAmount == null)
            {
                object value = Connection.ExecuteScalar("SELECT DefaultAmount FROM Zulagen WHERE ZulageID = @p0", ZulageID);
                m_defaultAmount = value == null || value == System.DBNull.Value ? 0 : System.Convert.ToDouble(value);
            }
            return m_defaultAmount.Value;
        }

        /// <summary>The short name of the bonus (its name; LongName is the full one).</summary>
        public string ShortName
        {
            get { return Name; }
        }
    }
}
