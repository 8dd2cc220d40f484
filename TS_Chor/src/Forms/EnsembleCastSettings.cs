/*
 * Base for the module-specific ensemble cast settings. Derived classes supply module, captions and
 * labels, while this class fixes the default view switches and implements the casting and dialog
 * logic. Cast walks a selected grid range, taking the activity from each column's UserData and the
 * contract from each row's UserData. It hands each matching standard solo entry to AddCast, which
 * creates, saves and registers the cast through the manager's CastPerAuffManager. OpenCastDetails
 * opens a single found cast directly or lets the user pick one by role.
 */
using System.Collections.Generic;
using System.Linq;
using C1.Win.C1FlexGrid;
using System;
using System.Drawing;
using Jalbeno.Chor.Properties;
using Jalbeno.Core;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Forms.TaskDialog;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Chor.Forms
{
    public abstract class EnsembleCastSettings : IEnsembleCastViewSettings
    {
        [NotNull]
        public abstract string Caption { get; }
        /// <summary>
        /// OpenCast checks this flag and does nothing when an override returns false.
        /// </summary>
        public virtual bool ShowOpenCast
        {
            get { return true; }
        }
        public virtual bool ShowOpenCastDetails
        {
            get { return false; }
        }
        public virtual bool ShowFirstCast
        {
            get { return true; }
        }

        public virtual bool ShowSecondCast
        {
            get { return true; }
        }

        public abstract string FirstCastLabel { get; }
       
        public virtual bool IsProductionRoleFilterAvailable
        {
            get { return false; }
        }

        public virtual Image Image { get { return ImageResources.ScheduleWith3Person; } }

        /// <summary>
        /// The default keeps every role unchanged; the person argument lets overrides narrow the
        /// list per person.
        /// </summary>
        public virtual IEnumerable<ts_DataBesetzungStd> FilterRoles(IEnumerable<ts_DataBesetzungStd> roles, ts_DataPersonal person)
        {
            return roles;
        }

        /// <summary>
        /// When the entry spans several parts, the piece title is appended to the role name, so
        /// role "A" in piece "B" reads "A / B"; the contract argument is not used here.
        /// </summary>
        public virtual string GetRoleEntryText(ts_DataBesetzungStd role, ts_DataPersContract contract, bool isMultiPart)
        {
            var result = role.Rolle;
            if (isMultiPart)
            {
                result += " / " + role.Stueck.Title;
            }
            return result;
        }

        public virtual bool ShowCastStatusMenu
        {
            get { return false; }
        }

        public virtual GridCellSettings CastTextFunction(DepartmentTimePlanManager manager, ActivityOrPeriodCol periodCol, ts_DataPersContractPerso contract,
            CollectivDispositionSettings collectivDispositionSettings)
        {
            GridCellSettings gridCellSettings = manager.GetCastEntry(periodCol,contract,collectivDispositionSettings);
            // The absence entry is applied after the cast entry and receives it by ref, so any
            // absence information is layered on top of the cast text.
            manager.GetAbsentEntry(periodCol,contract, ref gridCellSettings);
            return gridCellSettings;
        }

        public abstract ts_Module Modul { get; }

        public abstract string WorkAreaName { get; }

        public abstract string WorkAreaSelectorCaption { get; }

        public abstract string WorkAreaSelectorDescription { get; }

        /// <summary>
        /// Only standard cast entries whose UnderstudyPosition equals castOrUnderstudy are used,
        /// and only for the person in the row.
        /// </summary>
        public virtual void Cast(CellRange cr, C1FlexGrid fg, DepartmentTimePlanManager manager, int castOrUnderstudy, 
            double? shiftCount = null, bool basicCastOnly = false)
        {  
            for (int C = cr.LeftCol;C <= cr.RightCol ;C += 1)
            {  
                var periodCol = fg.Cols[C].UserData as ActivityOrPeriodCol;
                if (periodCol == null || periodCol.Activity == null) continue;
                // The standard solo cast entries are loaded once per activity column, for that
                // activity's piece and season.
                var souliTemplate = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection, periodCol.Activity.Stueck,
                    periodCol.Activity.Season);
                        
                for (int R = cr.TopRow;R <= cr.BottomRow;R += 1)
                {
                    var contract = fg.Rows[R].UserData as ts_DataPersContractPerso;
                    if (contract == null) continue;
                    // The roles the person already holds for this activity are looked up once per
                    // cell and skipped below, so running the command again does not add the same
                    // role twice.
                    var cast = manager.CastPerAuffManager.GetCast(periodCol.Activity, contract.Vertrag.Person);
                    foreach (var souli in souliTemplate.Where(n => n.PersNr1 == contract.Vertrag.PersNr && n.UnderstudyPosition == castOrUnderstudy))
                    {
                        if (cast != null && cast.Select(n => n.RolleId).Contains(souli.RolleID))
                            continue;
                        // Overlap checking is on only when the range spans more than one row. Row
                        // 4 alone is cast even over a conflicting status, while a range of rows 4
                        // to 6 skips anyone with an overlapping status.
                        AddCast(periodCol.Activity, contract, souli.BesetzungStd, manager, cr.r1 != cr.r2);
                    }
                }

            }
        }

        /// <summary>
        /// Adds one role for one person and activity. Nothing is added when checkOverlapping is set
        /// and a status overlaps the activity's period, or when the person already holds that role
        /// id.
        /// </summary>
        protected virtual void AddCast(ts_DataAuff auff, ts_DataPersContractPerso contract, ts_DataBesetzungStd bes,
            DepartmentTimePlanManager manager, bool checkOverlapping, double? shiftCount = null, bool addBonusForQualificationNotInContract=false)
        {
            var person = contract.Vertrag.Person;
            var overlappings = manager.GetStatusOverlappings(auff.Period, person);
            if (checkOverlapping && overlappings.Any())
            {
                return;
            }

            var cast = manager.CastPerAuffManager.GetCast(auff, person);
            if ((cast == null) || (cast.FirstOrDefault(n => n.RolleId == bes.Rolleid) == null))
            {
                var newCast = manager.CastPerAuffManager.GetNew(auff, bes, contract, shiftCount);

                // Wenn der Darsteller Ausfallzeiten/Status hat, dann wird die Besetzung als abgesagt markiert
                newCast.IsCanceled = overlappings.Any(n => n.StatusTyp.PersStatusTypSettings.CancelOverlappingCast);
                // A cast created over a status whose type cancels overlapping casts is still
                // saved, but it is marked canceled and has no creditable value.
                if (newCast.IsCanceled)
                {
                    if (overlappings.Any(n => n.StatusTyp.PersStatusTypSettings.CancelOverlappingCast))
                    {
                        newCast.CreditableValue = null;
                    }
                }
                
                string mes;
                newCast.Save(out mes);

                manager.CastPerAuffManager.AddCast(auff, person, newCast);
            }
        }


        public void OpenCast(ts_DataAuff activity, ts_DataDienstplanArten department, bool filterProductionContracts)
        {
            if (!ShowOpenCast) return;
            var form = new frmActivityCast(department, activity, filterProductionContracts);
            form.ShowDialog();
        }

        public void OpenCastDetails(ts_DataAuff activity, ts_DataPersonal person, ICastViewService service, ts_DataDienstplanArten department)
        {
            // Loads all casts of the person in the activity through a CastFilter and passes the
            // list to the overload below.
            var casts = new ts_DataBesetzungData_C(ts_evt.aktConnection, new CastFilter {Activity = activity, Person = person});
            OpenCastDetails(casts, service, department);
        }

        public void OpenCastDetails(System.Collections.Generic.IList<ts_DataBesetzungData> casts, ICastViewService service, ts_DataDienstplanArten department)
        {
            // A null or empty list opens nothing; exactly one cast opens its details dialog
            // directly without asking.
            if (casts == null || casts.Count == 0) return;

            if (casts.Count == 1)
            {
                service.OpenCastDetailsDialog(casts[0], department);
            }
            else
            {
                // The role names, joined with |, become the dialog's command buttons, one per cast
                // in list order.
                cTaskDialog.ShowTaskDialogBox(Resources.EnsembleCastSettings_OpenCastDetails_Caption,
                                              Resources.EnsembleCastSettings_OpenCastDetails_Description, "", "", "", "", "",
                                              casts.JoinToString("|", a => a.Rolle),
                                              eTaskDialogButtons.Cancel, eSysIcons.Question, eSysIcons.Question, false);
                var result = cTaskDialog.CommandButtonResult;
                // CommandButtonResult is used as a zero-based index into casts, and a negative or
                // too large value opens nothing. Picking the second of three roles gives 1 and
                // opens casts[1].
                if (result < 0 || result >= casts.Count) return;
                service.OpenCastDetailsDialog(casts[result], department);
            }
        }
    }
}
