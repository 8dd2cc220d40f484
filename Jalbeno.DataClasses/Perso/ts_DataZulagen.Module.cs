using System;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataZulagen
    {
        private ts_Module? m_module;

        /// <summary>The modules the bonus type belongs to (Zulagen.Module, read on first use).</summary>
        public ts_Module Module
        {
            get
            {
                if (m_module == null)
                {
                    object value = Connection.ExecuteScalar("SELECT Module FROM Zulagen WHERE ZulageID = @p0", ZulageID);
                    m_module = value == null || value == DBNull.Value ? ts_Module.Null : (ts_Module)Convert.ToInt32(value);
                }
                return m_module.Value;
            }
        }
    }
}
