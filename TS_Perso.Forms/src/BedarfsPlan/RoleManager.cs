using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Perso.BedarfsPlan
{
    /// <summary>Deletes roles (staff demands) with their cast entries and the qualifications they ask for.</summary>
    public class RoleManager : IRoleManager
    {
        public void DeleteRole(ts_DataBesetzungStd role)
        {
            foreach (ts_DataBesetzungData cast in role.Casts)
                cast.Delete();
            foreach (var qualification in role.Qualifications)
                qualification.Delete();
            // Deletes the staff's qualifications for the role too.
            role.Delete();
        }
    }
}
