namespace Jalbeno.DataClasses.CashCommand
{
    public partial class ts_DataWageType
    {
        private ts_Module? m_module;

        /// <summary>The modules that book on the wage type (read once).</summary>
        public ts_Module Module
        {
            get
            {
                if (m_module == null)
                    m_module = (ts_Module)System.Convert.ToInt32(Connection.ExecuteScalar("SELECT t.Module FROM WageType t WHERE t.WageTypeId = @p0", WageTypeId) ?? 0);
                return m_module.Value;
            }
        }

        /// <summary>What the wage type is (its name).</summary>
        public string Description
        {
            get { return Name; }
        }
    }
}
