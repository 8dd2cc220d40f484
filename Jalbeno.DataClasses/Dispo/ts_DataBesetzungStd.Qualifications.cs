using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungStd
    {
        private ts_DataQualification_Role_C m_qualifications;

        /// <summary>The qualifications the role asks for (loaded on first use).</summary>
        public ts_DataQualification_Role_C Qualifications
        {
            get { return m_qualifications ?? (m_qualifications = new ts_DataQualification_Role_C(Connection, Rolleid)); }
        }
    }
}
