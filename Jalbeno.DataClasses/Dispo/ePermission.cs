using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The rights to enter data in a department, under the names the contract pages compare them with.</summary>
    public static class ePermission
    {
        public const SQLRight permNone = SQLRight.None;
        public const SQLRight permRead = SQLRight.Read;
        public const SQLRight permWriteNormal = SQLRight.Write;
    }
}
