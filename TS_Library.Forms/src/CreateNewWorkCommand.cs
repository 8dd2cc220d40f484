using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Library.Forms.Works
{
    /// <summary>
    /// Creates a work: the user gives its titles and genre in the create work dialog; the work is saved
    /// with a first version and opened in the work details view. It runs without a parameter (a blank
    /// work) for users who may change works.
    /// </summary>
    public class CreateNewWorkCommand : ICommand
    {
        private readonly ICommandService m_commandService;
        private readonly IMessageService m_messageService;

        public CreateNewWorkCommand(ICommandService commandService, IMessageService messageService)
        {
            m_commandService = commandService;
            m_messageService = messageService;
        }

        public bool CanExecute(object parameter)
        {
            return parameter == null && ts_DataWork_C.GetPermission() > SQLRight.Read;
        }

        public void Execute(object parameter)
        {
            ts_DataWork work = new ts_DataWork_C(ts_evt.aktConnection, -1).GetNew();
            using (var dialog = new CreateWorkDialog { Work = work })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            string error;
            ts_DataWorkVersion version = new ts_DataWorkVersion_C(ts_evt.aktConnection, -1).GetNew();
            if (work.Save(out error))
            {
                version.Version = Properties.Resources.CreateNewWorkCommand_FirstVersionName;
                version.Work = work;
                version.Save(out error);
            }
            if (error != null)
            {
                m_messageService.ShowError(error);
                return;
            }

            m_commandService.ExecuteCommand("jalbeno.library.ShowWorkDetailsView", new Dictionary<string, object> { { "work", work } });
        }
    }
}
