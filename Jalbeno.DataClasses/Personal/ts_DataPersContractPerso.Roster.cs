using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContractPerso
    {
        /// <summary>Whether the current user may edit the contract's roster: write rights in the department of its work area.</summary>
        public bool IsCurrentUserAndHasPermission
        {
            get
            {
                ts_DataArbeitsbereich area = Arbeitsbereich;
                ts_DataDienstplanArten department = area == null ? null : area.DienstplanArten;
                return department != null && department.Permission == ePerm.Write;
            }
        }
    }
}
