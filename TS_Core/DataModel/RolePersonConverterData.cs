using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.DataModel
{
    /// <summary>A person in a role of a cast, with the note of the cast.</summary>
    public class RolePersonConverterData
    {
        public ts_DataBesetzungStd Role { get; set; }

        public ts_DataPersonal Person { get; set; }

        public string CastNote { get; set; }
    }
}
