/*
 * Grants the view only if the current user has a department, cached ts_DataSpielzeit_C data is not
 * empty, and planning permission is above read.
 */
namespace Jalbeno.Perso.Forms.BedarfsPlan.DradaNix
{
    using Jalbeno.Core.Commands;
    using Jalbeno.Core.Policies;
    using Jalbeno.DataClasses.Global;

    internal class DradaNixSecurityPolicy : IViewSecurityPolicy
    {
        public bool HasAccess(IViewConfiguration viewConfiguration)
        {
            return ((ts_evt.BasicCache.DepartmentOfCurrentUser.Count != 0) && (ts_evt.BasicCache.GetData_C<DataClasses.Dispo.ts_DataSpielzeit_C>(ts_BasicData.Spielzeit).Count != 0) && (BedarfsPlanManager.GetPermissions() > DataClasses.Security.SQLRight.Read));
        }
    }
}
