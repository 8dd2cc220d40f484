/*
 * Describes, for each collective view, which cast columns and menus appear, the texts of its
 * captions and work-area selector, and the hooks that filter roles, format cells and perform or
 * open casts. SelectWorkareasDialog, for example, takes its caption and description from
 * WorkAreaSelectorCaption and WorkAreaSelectorDescription.
 */
using System.Collections.Generic;
using System.Drawing;
using C1.Win.C1FlexGrid;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Chor.Forms
{
    /// <summary>
    /// What a collective's cast view (chorus, ballet, orchestra, disposition) shows and how it casts.
    /// </summary>
    public interface IEnsembleCastViewSettings
    {
        string Caption { get; }
        bool ShowOpenCast { get; }
        bool ShowOpenCastDetails { get; }
        bool ShowFirstCast { get; }
        bool ShowSecondCast { get; }
        string FirstCastLabel { get; }
        bool IsProductionRoleFilterAvailable { get; }
        Image Image { get; }
        bool ShowCastStatusMenu { get; }
        ts_Module Modul { get; }
        string WorkAreaName { get; }
        string WorkAreaSelectorCaption { get; }
        string WorkAreaSelectorDescription { get; }
        /// <summary>
        /// The person is passed in so that the filtering may depend on who the roles are shown for.
        /// </summary>
        IEnumerable<ts_DataBesetzungStd> FilterRoles(IEnumerable<ts_DataBesetzungStd> roles, ts_DataPersonal person);
        string GetRoleEntryText(ts_DataBesetzungStd role, ts_DataPersContract contract, bool isMultiPart);
        GridCellSettings CastTextFunction(DepartmentTimePlanManager manager, ActivityOrPeriodCol periodCol, ts_DataPersContractPerso contract, CollectivDispositionSettings collectivDispositionSettings);
        /// <summary>
        /// shiftCount and basicCastOnly are optional, so callers can omit them and get null and
        /// false.
        /// </summary>
        void Cast(CellRange cr, C1FlexGrid fg, DepartmentTimePlanManager manager, int castOrUnderstudy, double? shiftCount = null, bool basicCastOnly = false);
        void OpenCast(ts_DataAuff activity, ts_DataDienstplanArten department, bool filterProductionContracts);
        /// <summary>
        /// This overload finds casts by activity and person; the next one takes a cast list that is
        /// already loaded.
        /// </summary>
        void OpenCastDetails(ts_DataAuff activity, ts_DataPersonal person, ICastViewService service, ts_DataDienstplanArten department);
        void OpenCastDetails(IList<ts_DataBesetzungData> casts, ICastViewService service, ts_DataDienstplanArten department);
    }
}
