/*
 * Adds to the role category a lazily read QualificationId and the matching cached qualification.
 * The id is queried once per instance and then kept.
 */
using System;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataRolleLeitung
    {
        private int? m_qualificationId;
        /// <summary>
        /// Kept separate from m_qualificationId so that a read which found null is not repeated.
        /// </summary>
        private bool m_qualificationRead;

        /// <summary>The qualification the role category asks for (RolleLeitung.QualificationId, read on first use).</summary>
        public int? QualificationId
        {
            get
            {
                if (!m_qualificationRead)
                {
                    object value = Connection.ExecuteScalar("SELECT QualificationId FROM RolleLeitung WHERE RollenLtgID = @p0", RollenLtgID);
                    // ExecuteScalar gives null when there is no row and DBNull for a NULL column;
                    // both become null.
                    m_qualificationId = value == null || value == DBNull.Value ? (int?)null : Convert.ToInt32(value);
                    m_qualificationRead = true;
                }
                return m_qualificationId;
            }
        }

        public ts_DataQualification Qualification
        {
            get { return QualificationId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataQualification_C>(ts_BasicData.Qualifications).FirstOrDefault(q => q.QualificationId == QualificationId.Value); }
        }
    }
}
