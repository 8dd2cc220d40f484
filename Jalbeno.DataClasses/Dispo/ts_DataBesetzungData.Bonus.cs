using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungData
    {
        private List<ts_DataCastBonus> m_castBonus;

        /// <summary>The bonuses of the cast entry (loaded on first use).</summary>
        public IList<ts_DataCastBonus> CastBonus
        {
            get
            {
                if (m_castBonus == null)
                {
                    m_castBonus = new ts_DataCastBonus_C(Connection, Value);
                    m_castBonus.ForEach(b => b.Cast = this);
                }
                return m_castBonus;
            }
        }
    }
}
