using System.Collections.Generic;
using Jalbeno.Core.DataModel;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>Casts of persons in activities: the shifts they give, new casts, deleting casts.</summary>
    public interface ICastService
    {
        /// <summary>The shift of each cast (from the cast's start and end).</summary>
        IDictionary<ts_DataBesetzungData, CastShift> GetCastShifts(IEnumerable<ts_DataBesetzungData> casts);

        ts_DataBesetzung CreateNewCast(ts_DataAuff activity, ts_DataBesetzungStd role, ts_DataPersonal person, int position, ts_DataPersContract vertrag = null, int shiftCount = 1);

        void DeleteCast(ts_DataBesetzung cast, string historyNote);

        /// <summary>A new (not yet stored) cast entry of the person under the contract, counting shiftCount services (null: the activity type's value).</summary>
        ts_DataBesetzungData CreateNewCast(ts_DataAuff activity, ts_DataBesetzungStd role, ts_DataPersonal person, int position, ts_DataPersContract vertrag, double? shiftCount);

        /// <summary>Deletes a cast entry, writing the history note.</summary>
        void DeleteCast(ts_DataBesetzungData cast, string historyNote);
    }
}
