using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataAuff_C
    {
        /// <summary>The user's right on activities (the area Dispo).</summary>
        public static ts_enumRight GetPermission()
        {
            return ts_Security.GetPermission(ts_DataUserGruppe.ts_Berechtigungsbereich.Dispo);
        }
    }
}
