using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataDienstplanEintrag_C
    {
        /// <summary>The right of the logged-in user on the roster entries.</summary>
        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("DienstplanEintrag", SQLRight.Write);
        }
    }
}
