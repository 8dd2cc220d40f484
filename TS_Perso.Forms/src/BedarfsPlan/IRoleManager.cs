using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Perso.BedarfsPlan
{
    /// <summary>Deletes roles (staff demands) with what hangs on them.</summary>
    public interface IRoleManager
    {
        void DeleteRole(ts_DataBesetzungStd role);
    }
}
