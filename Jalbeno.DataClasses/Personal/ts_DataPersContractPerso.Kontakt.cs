using System.Collections.Generic;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContractPerso
    {
        private List<ts_DataContractPartTimePeriods> m_partTimePeriods;

        /// <summary>The number of the contract of the work area.</summary>
        internal int ContractIdValue
        {
            get { return m_contract == null ? m_contractId : m_contract.VertragsNr; }
        }

        /// <summary>The part time periods of the work area.</summary>
        public List<ts_DataContractPartTimePeriods> ContractPartTimePeriods
        {
            get { return m_partTimePeriods ?? (m_partTimePeriods = new ts_DataContractPartTimePeriods_C(Connection, PersContractPersoId)); }
        }

        /// <summary>The right of the user in the group of the work area's department in the staff area.</summary>
        public GroupRight Schreiben
        {
            get
            {
                if (ts_evt.Security == null || Arbeitsbereich == null || Arbeitsbereich.DienstplanArten == null)
                    return GroupRight.None;
                return ts_evt.Security.User.RightInGroup(Arbeitsbereich.DienstplanArten.Gruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.Perso);
            }
        }

        /// <summary>
        /// Whether the user may edit the contract's roster: the contract is the logged-in user's own and the user may write
        /// in the work area, or the user has write rights in the department of its work area.
        /// </summary>
        public bool IsCurrentUserAndHasPermission
        {
            get
            {
                if (ts_evt.Security == null)
                    return false;
                Perso.ts_DataDienstplanArten department = Arbeitsbereich == null ? null : Arbeitsbereich.DienstplanArten;
                if (department != null && department.Permission == Perso.ePerm.Write)
                    return true;
                if (Vertrag == null || Vertrag.Person == null)
                    return false;
                return string.Equals(Vertrag.Person.LoginName, ts_evt.aktConnection.UserName, System.StringComparison.OrdinalIgnoreCase) && Schreiben >= GroupRight.Write;
            }
        }
    }
}
