using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Forms.Services
{
    /// <summary>The ICastViewService registered by the program start: its dialogs are lists to pick from.</summary>
    public class CastViewService : ICastViewService
    {
        private readonly IMessageService m_messageService;

        public CastViewService(IMessageService messageService)
        {
            m_messageService = messageService;
        }

        /// <summary>Offers the unlocked persons of the basic casts, each in the role at the basic cast's position.</summary>
        public OperationResult<IEnumerable<CastInfo>> ShowCastDialog(IEnumerable<ts_DataBesetzungStdSoli> basicCasts, ts_DataAuff activity, Zeitraum period, bool multiSelect)
        {
            IEnumerable<CastInfo> casts = basicCasts.SelectMany(bc => bc.GetUnLockedPersons().Select(p => new CastInfo(p.Item2, bc.BesetzungStd, bc.BesSort, bc.BesSort)));
            return ShowCastDialog(casts, activity + " " + period.ToString(ts_TimeFormat.HH_MI_SS_DASH_HH_MI_SS), multiSelect);
        }

        public OperationResult<IEnumerable<CastInfo>> ShowCastDialog(IEnumerable<CastInfo> casts, string caption, bool multiSelect)
        {
            IList<CastInfo> chosen = SelectionDialog.Select(caption, casts, c => c.Person.ToString("R") + " (" + (c.Role == null ? string.Empty : c.Role.RoleExport) + ")", multiSelect);
            return chosen == null ? new OperationResult<IEnumerable<CastInfo>>(string.Empty, true) : new OperationResult<IEnumerable<CastInfo>>(chosen);
        }

        public IEnumerable<ts_DataBesetzungData> ShowDeleteCastDialog(IEnumerable<ts_DataBesetzungData> cast, string caption)
        {
            return SelectionDialog.Select(caption, cast, c => (c.Person == null ? string.Empty : c.Person.ToString("R")) + " (" + (c.BesetzungStd == null ? string.Empty : c.BesetzungStd.RoleExport) + ")", true);
        }

        public void ShowDeleteCastMessages(IList<string> messages)
        {
            if (messages.Count > 0)
                m_messageService.ShowWarningTopMost(string.Join("\n", messages));
        }

        public OperationResult<ts_DataBesetzungStd> ShowRoleSelector(IEnumerable<ts_DataBesetzungStd> roles)
        {
            IList<ts_DataBesetzungStd> chosen = SelectionDialog.Select("Roles", roles, r => r.RoleExport, false);
            return chosen == null ? new OperationResult<ts_DataBesetzungStd>(string.Empty, true) : new OperationResult<ts_DataBesetzungStd>(chosen.First());
        }
    }
}
