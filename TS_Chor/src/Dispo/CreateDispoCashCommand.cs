using System.Linq;
using System.Windows.Forms;
using Jalbeno.Chor.Properties;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Perso.Forms.Payment;

namespace Jalbeno.Dispo.Forms.Payment
{
    /// <summary>
    /// The payment orders of the collectives (chorus, orchestra, ballet), which their modules register: the cash dialog of the
    /// staff planning over the departments, wage types and budget items of these modules.
    /// </summary>
    public class CreateDispoCashCommand : ICreateCashCommand
    {
        /// <summary>The modules of the collectives.</summary>
        private const ts_Module CollectiveModules = ts_Module.Choir | ts_Module.Orchestra | ts_Module.Ballet;

        public string Caption
        {
            get { return Resources.CreateDispoCashCommand_Caption; }
        }

        /// <summary>True when the user may write the planned hours of a department of the collectives' modules.</summary>
        public bool HasPermission
        {
            get
            {
                return ts_evt.BasicCache.GetData_C<ts_DataDienstplanArten_C>(ts_BasicData.DienstplanEintragArten)
                    .Any(n => (n.Gruppe.Modul & CollectiveModules) != 0 && ts_evt.Security.User.RightInGroup(n.Gruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.Perso_AngesetzteStunden) == GroupRight.Write);
            }
        }

        public int Sort
        {
            get { return 200; }
        }

        /// <summary>Successful when the user confirms the dialog.</summary>
        public CreateCashCommandResult Run(ts_DataPersonal person)
        {
            var dialog = Dependency.Resolve<CreatePersoCashCommandDialog>();
            dialog.Modules = CollectiveModules;
            return new CreateCashCommandResult { Successful = dialog.ShowDialog() == DialogResult.OK };
        }
    }
}
