namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungStd
    {
        private ts_DataRoleBonus_C m_bonuses;

        /// <summary>The bonuses the role carries (loaded on first use).</summary>
        public ts_DataRoleBonus_C Bonuses
        {
            get { return m_bonuses ?? (m_bonuses = new ts_DataRoleBonus_C(Connection, Rolleid)); }
        }
    }
}
