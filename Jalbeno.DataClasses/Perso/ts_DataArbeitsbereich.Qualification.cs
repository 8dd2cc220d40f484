using System;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataArbeitsbereich
    {
        private int? m_qualificationCategoryId;
        private bool m_qualificationCategoryRead;

        /// <summary>The category of the qualifications the work area's persons bring; null when none.</summary>
        public Personal.ts_DataQualificationCategory QualificationCategory
        {
            get
            {
                return QualificationCategoryId == null ? null : new Personal.ts_DataQualificationCategory_C(Connection).FirstOrDefault(c => c.QualificationCategoryId == QualificationCategoryId.Value);
            }
        }

        /// <summary>The category of the qualifications the work area's persons bring (AB.QualificationCategoryId, read on first use).</summary>
        public int? QualificationCategoryId
        {
            get
            {
                if (!m_qualificationCategoryRead)
                {
                    object value = Connection.ExecuteScalar("SELECT QualificationCategoryId FROM AB WHERE ABId = @p0", ArbeitsbereichId);
                    m_qualificationCategoryId = value == null || value == DBNull.Value ? (int?)null : Convert.ToInt32(value);
                    m_qualificationCategoryRead = true;
                }
                return m_qualificationCategoryId;
            }
        }
    }
}
