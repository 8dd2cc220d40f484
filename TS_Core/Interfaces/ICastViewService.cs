using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>The dialogs of casting: choose casts, roles and entries to delete.</summary>
    public interface ICastViewService
    {
        /// <summary>Lets the user choose persons of the basic casts (several with multiSelect) to cast into the activity for the period.</summary>
        OperationResult<IEnumerable<CastInfo>> ShowCastDialog(IEnumerable<ts_DataBesetzungStdSoli> basicCasts, ts_DataAuff activity, Zeitraum period, bool multiSelect);

        /// <summary>Lets the user choose among the casts.</summary>
        OperationResult<IEnumerable<CastInfo>> ShowCastDialog(IEnumerable<CastInfo> casts, string caption, bool multiSelect);

        /// <summary>The entries the user chooses to delete, null when the dialog is cancelled.</summary>
        IEnumerable<ts_DataBesetzungData> ShowDeleteCastDialog(IEnumerable<ts_DataBesetzungData> cast, string caption);

        /// <summary>Shows why entries were not deleted (nothing when all were).</summary>
        void ShowDeleteCastMessages(IList<string> messages);

        OperationResult<ts_DataBesetzungStd> ShowRoleSelector(IEnumerable<ts_DataBesetzungStd> roles);

        /// <summary>Shows the cast entry (of a person of the department, null for none) to be edited; true when the user saved it.</summary>
        /// <summary>The service the cast views save and delete cast entries with.</summary>
        ICastService CastService { get; }

        bool OpenCastDetailsDialog(ts_DataBesetzungData cast, Jalbeno.DataClasses.Perso.ts_DataDienstplanArten department);
    }
}
