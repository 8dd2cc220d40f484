using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungData_C
    {
        /// <summary>A new cast entry (saved with its Save); it is added to the collection.</summary>
        public ts_DataBesetzungData AddNew()
        {
            return GetNew();
        }

        /// <summary>The right of the logged-in user on the cast.</summary>
        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("Besetzung", SQLRight.Write);
        }
    }
}
