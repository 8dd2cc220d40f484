using System;
using System.Collections.Generic;
using Jalbeno.Core.DataModel;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>Casts persons into the roles of activities and removes cast entries; the shifts casts give.</summary>
    public interface ICastService
    {
        /// <summary>
        /// Casts the person into the role (null for none) of the activity at the position; start and end
        /// (times of day) only when the person's part is shorter than the activity.
        /// </summary>
        OperationResult SetCast(ts_DataAuff activity, ts_DataBesetzungStd role, ts_DataPersonal person, int position, DateTime? start, DateTime? end);

        /// <summary>Deletes the entries; those deleted are marked IsDeleted, the returned messages tell why the others were not.</summary>
        IList<string> DeleteCast(IEnumerable<ts_DataBesetzungData> casts);

        /// <summary>The shift of each cast (from the cast's start and end).</summary>
        IDictionary<ts_DataBesetzungData, CastShift> GetCastShifts(IEnumerable<ts_DataBesetzungData> casts);

        /// <summary>A new (not yet stored) cast entry of the person under the contract, counting shiftCount services (null: the activity type's value).</summary>
        ts_DataBesetzungData CreateNewCast(ts_DataAuff activity, ts_DataBesetzungStd role, ts_DataPersonal person, int position, ts_DataPersContract vertrag, double? shiftCount);

        /// <summary>Deletes a cast entry, writing the history note.</summary>
        /// <summary>Deletes the entry (noting it in the activity's history when a note is given); false when it was not deleted.</summary>
        bool DeleteCast(ts_DataBesetzungData cast, string historyNote);

        /// <summary>
        /// Saves the new entry; one it replaces is deleted and the replacement recorded (HistoryCast). The history note,
        /// when given, is written to the activity's history. False when the new entry was not saved.
        /// </summary>
        bool ChangeAndSaveCast(CastChange change);

        /// <summary>The services the entry counts for the staff of the department: its own value, else the activity's for the department.</summary>
        double GetShiftCount(ts_DataBesetzungData cast, Jalbeno.DataClasses.Perso.ts_DataDienstplanArten department);

        /// <summary>The services the entries count together.</summary>
        double GetShiftCount(IEnumerable<ts_DataBesetzungData> casts, Jalbeno.DataClasses.Perso.ts_DataDienstplanArten department);
    }
}
