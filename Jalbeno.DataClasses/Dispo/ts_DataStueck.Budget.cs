/*
 * Adds to the production its work version, read on first use through the WorkVersionId column of
 * Stueck, and a slot for costs that SetCosts can fill in place of the Costs query.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataStueck
    {
        private List<ts_DataCostProduction> m_costs;
        private ts_DataWorkVersion m_workVersion;
        /// <summary>
        /// A separate flag is needed because null is also a valid loaded result, and the flag keeps
        /// that null from running the query again.
        /// </summary>
        private bool m_workVersionLoaded;

        /// <summary>The version of the work the production plays (its royalty); null when none is set.</summary>
        public ts_DataWorkVersion WorkVersion
        {
            get
            {
                if (!m_workVersionLoaded)
                {
                    object id = Connection.ExecuteScalar("SELECT WorkVersionId FROM Stueck WHERE SNr = @p0", SNr);
                    m_workVersion = id == null || id is DBNull ? null : new ts_DataWorkVersion_C(Connection, Convert.ToInt32(id)).FirstOrDefault();
                    m_workVersionLoaded = true;
                }
                return m_workVersion;
            }
        }

        internal void SetCosts(List<ts_DataCostProduction> costs)
        {
            m_costs = costs;
        }
    }
}
