using System;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContractType
    {
        private double? m_workPercent;

        /// <summary>The part of a full post that a contract of the type makes, in percent (PersContractType.WorkPercent, read once).</summary>
        public double WorkPercent
        {
            get
            {
                if (m_workPercent == null)
                {
                    object value = Connection.ExecuteScalar("SELECT WorkPercent FROM PersContractType WHERE VorlagenId = @p0", VorlagenId);
                    m_workPercent = value == null || value is DBNull ? 100 : Convert.ToDouble(value);
                }
                return m_workPercent.Value;
            }
        }
    }
}
