using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersPresse_C
    {
        /// <summary>The right of the user on the press settings of persons.</summary>
        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("AbPersP");
        }
    }
}
