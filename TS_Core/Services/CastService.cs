/*
 * Works on cast entries through ts_DataBesetzungData_C collections on ts_evt.aktConnection.
 * SetCast saves a new entry at once, while CreateNewCast leaves its entry unsaved for the caller.
 * ChangeAndSaveCast saves such an entry, deletes the one it replaces and writes the history. Shift
 * counts come from an entry's CreditableValue or, when that is null, from the resolved
 * IActivityDepartmentInformationService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.DataModel;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Properties;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Dispo.History;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;

namespace Jalbeno.Core.Services
{
    /// <summary>The ICastService registered by the program start: cast entries written to and deleted from the table Besetzung, the shifts they give.</summary>
    public class CastService : ICastService
    {
        /// <summary>Fails with a message when the person is cast in the role of the activity already.</summary>
        public OperationResult SetCast(ts_DataAuff activity, ts_DataBesetzungStd role, ts_DataPersonal person, int position, DateTime? start, DateTime? end)
        {
            // A missing role counts as role id 0, so it collides with an existing role-less entry
            // of the person.
            int roleId = role == null ? 0 : role.Rolleid;
            ts_DataBesetzungData_C casts = new ts_DataBesetzungData_C(ts_evt.aktConnection, new CastFilter { Activity = activity, Person = person });
            // Only entries of this activity and person are loaded, so the duplicate test compares
            // role ids alone: a person cast as role 7 can't be cast as 7 again but can be cast as
            // 8.
            if (casts.Any(c => c.RolleId == roleId))
            {
                return OperationResult.Failed(string.Format(Resources.CastService_SetCast_AlreadyCastMessage, person.Fullname, activity));
            }
            casts.GetNew(activity, role, person, position, start, end).Save();
            return OperationResult.Succeeded();
        }

        public IList<string> DeleteCast(IEnumerable<ts_DataBesetzungData> casts)
        {
            // ToList runs Delete once for every entry. The result holds a message for each failed
            // one, so an empty list means all were deleted. A missing person or role gives an
            // empty string in the message.
            return casts.Where(c => !c.Delete())
                        .Select(c => string.Format(Resources.CastService_DeleteCast_NotDeletedMessage, c.Person == null ? string.Empty : c.Person.Fullname, c.BesetzungStd == null ? string.Empty : c.BesetzungStd.RoleExport))
                        .ToList();
        }

        public IDictionary<ts_DataBesetzungData, CastShift> GetCastShifts(IEnumerable<ts_DataBesetzungData> casts)
        {
            // ToDictionary throws when the same entry object appears twice.
            return casts.ToDictionary(c => c, c => new CastShift(c.Auff, c.Person, c.Start, c.End));
        }

        public ts_DataBesetzungData CreateNewCast(ts_DataAuff activity, ts_DataBesetzungStd role, ts_DataPersonal person, int position, ts_DataPersContract vertrag, double? shiftCount)
        {
            // The entry is not saved here; the caller saves it.
            ts_DataBesetzungData cast = new ts_DataBesetzungData_C(ts_evt.aktConnection, -1).GetNew(activity, role, person, position);
            cast.ContractID = vertrag == null ? (int?)null : vertrag.VertragsNr;
            cast.CreditableValue = shiftCount;
            return cast;
        }

        public bool ChangeAndSaveCast(CastChange change)
        {
            string message;
            if (!change.NewCast.Save(out message))
                return false;
            // Only a stored old entry (not IsNew) is deleted, and the cast history is written only
            // when that delete succeeded. A failed delete doesn't change the result.
            if (change.OldCast != null && !change.OldCast.IsNew && change.OldCast.Delete())
            {
                ts_DataHistoryCast.Write(ts_evt.aktConnection, change.NewCast.Auff, change.OldCast.BesetzungStd, change.OldCast.PersNr, change.NewCast.PersNr, change.HistoryNote);
            }
            if (!string.IsNullOrEmpty(change.HistoryNote))
            {
                // Written whenever a note is given: as New when there was no old entry, as Changed
                // otherwise.
                ts_DataActivityHistory.Write(ts_evt.aktConnection, change.NewCast.Auff, ts_dataLogConfirmation.eTab.Persons, change.OldCast == null ? ts_DataActivityHistory.ts_ChangeType.New : ts_DataActivityHistory.ts_ChangeType.Changed, change.HistoryNote);
            }
            return true;
        }

        public double GetShiftCount(ts_DataBesetzungData cast, Jalbeno.DataClasses.Perso.ts_DataDienstplanArten department)
        {
            return cast.CreditableValue ?? InversionOfControl.Dependency.Resolve<IActivityDepartmentInformationService>().GetShiftCount(cast.Auff, department);
        }

        public double GetShiftCount(IEnumerable<ts_DataBesetzungData> casts, Jalbeno.DataClasses.Perso.ts_DataDienstplanArten department)
        {
            // Sum of the per-entry counts, 0 for no entries. Example: an entry with
            // CreditableValue 1.5 and one without, whose activity gives 1, add up to 2.5.
            return casts.Sum(c => GetShiftCount(c, department));
        }

        /// <summary>Deletes the entry; when it is deleted and a note is given, the note is recorded in the activity's history.</summary>
        public bool DeleteCast(ts_DataBesetzungData cast, string historyNote)
        {
            if (!cast.Delete())
                return false;
            if (!string.IsNullOrEmpty(historyNote))
            {
                ts_DataActivityHistory.Write(ts_evt.aktConnection, cast.Auff, ts_dataLogConfirmation.eTab.Persons, ts_DataActivityHistory.ts_ChangeType.Deleted, historyNote);
            }
            return true;
        }
    }
}
