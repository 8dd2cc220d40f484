using System;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContractType
    {
        private double? m_abgaben;

        /// <summary>The social charges on fees of contracts of the type, in percent (read once).</summary>
        public double Abgaben
        {
            get
            {
                if (m_abgaben == null)
                {
                    object value = Connection.ExecuteScalar("SELECT Abgaben FROM PersContractType WHERE VorlagenId = @p0", VorlagenId);
                    m_abgaben = value == null || value is DBNull ? 0 : Convert.ToDouble(value);
                }
                return m_abgaben.Value;
            }
        }
    }
}
