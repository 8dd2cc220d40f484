using System;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContractType
    {
        private string m_infoCode;

        /// <summary>The short code the cast plans write before a person of the contract type (PersContractType.InfoCode).</summary>
        public string InfoCode
        {
            get
            {
                if (m_infoCode == null)
                {
                    object value = Connection.ExecuteScalar("SELECT InfoCode FROM PersContractType WHERE VorlagenId = @p0", VorlagenId);
                    m_infoCode = value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value);
                }
                return m_infoCode;
            }
        }
    }
}
