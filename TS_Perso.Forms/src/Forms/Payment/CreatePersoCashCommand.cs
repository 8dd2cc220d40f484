/*
 * Offers a Perso entry for creating a cash command, with a resource caption and a sort value of
 * 300. It is allowed only when the user has write rights on Perso hours in at least one Perso duty
 * entry kind group. Running it opens a dialog taken from the dependency container.
 */
using System.Linq;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Perso.Forms.Properties;

// ReSharper disable once CheckNamespace
namespace Jalbeno.Perso.Forms.Payment
{
    public class CreatePersoCashCommand : ICreateCashCommand
    {
        public string Caption { get {
            return Resources.CreatePersoCashCommand_Caption;
        } }

        public bool HasPermission
        {
            get
            {
                // A group passes only when its module is Perso and the right is exactly Write, so
                // a group with a lesser right gives no permission.
                return ts_evt.BasicCache.GetData_C<ts_DataDienstplanArten_C>(ts_BasicData.DienstplanEintragArten)
                    .Any(n => n.Gruppe.Modul == ts_Module.Perso && ts_evt.Security.User.RightInGroup(n.Gruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.Perso_AngesetzteStunden) == GroupRight.Write);
            }
        }

        public int Sort { get { return 300; } }

        public CreateCashCommandResult Run(ts_DataPersonal person)
        {
            var x = Dependency.Resolve<CreatePersoCashCommandDialog>();

            // Success depends only on the dialog returning OK, and any other dialog result counts
            // as unsuccessful.
            if (System.Windows.Forms.DialogResult.OK != x.ShowDialog())
            {
                return new CreateCashCommandResult() { Successful = false };
            }

            return new CreateCashCommandResult() { Successful = true };
        }
    }
}
