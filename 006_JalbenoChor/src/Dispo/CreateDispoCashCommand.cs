using System.Linq;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Dispo.Forms.Payment
{
    /// <summary>
    /// The cash command of the disposition's collectives, which the chorus and orchestra modules register: offered to users
    /// who may edit the planned hours of a department of those modules. The disposition's cash dialog is not part of the
    /// program here, so running it creates nothing.
    /// </summary>
    public class CreateDispoCashCommand : ICreateCashCommand
    {
        public string Caption
        {
            get { return "Collective cash"; }
        }

        public bool HasPermission
        {
            get
            {
                return ts_evt.BasicCache.GetData_C<ts_DataDienstplanArten_C>(ts_BasicData.DienstplanEintragArten)
                    .Any(n => n.Gruppe.Modul != ts_Module.Perso && ts_evt.Security.User.RightInGroup(n.Gruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.Perso_AngesetzteStunden) == GroupRight.Write);
            }
        }

        public int Sort
        {
            get { return 200; }
        }

        public CreateCashCommandResult Run(ts_DataPersonal person)
        {
            return new CreateCashCommandResult { Successful = false };
        }
    }
}
