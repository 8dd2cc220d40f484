using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContract : INotifyPropertyChanged, IContractInformation
    {
        private int? m_budgetItemId;

        /// <summary>The budget item the contract's costs are booked on; null for none.</summary>
        public Budget.ts_DataBudgetItem BudgetItem
        {
            get { return m_budgetItemId == null ? null : ts_evt.BasicCache.GetData_C<Budget.ts_DataBudgetItem_C>(ts_BasicData.BudgetItems).FirstOrDefault(b => b.BudgetItemId == m_budgetItemId.Value); }
            set { m_budgetItemId = value == null ? (int?)null : value.BudgetItemId; }
        }

        private List<ts_DataContractBonus> m_bonuses;
        private ContractPersonQualificationList m_personQualifications;

        /// <summary>Raised when the owner group, the period or the status changed.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Whether the contract was canceled.</summary>
        public bool IsCanceled { get; set; }

        /// <summary>The main work area and the roles of the contract.</summary>
        public string GetAdditionalContractInformation()
        {
            List<string> parts = new List<string>();
            if (ContractPerso != null && ContractPerso.Arbeitsbereich != null)
                parts.Add(ContractPerso.Arbeitsbereich.ToString());
            parts.AddRange(ContractRolle.Where(r => r.IsRoleFee).Select(r => r.Rolle).Where(r => !string.IsNullOrEmpty(r)).Distinct());
            return string.Join(", ", parts);
        }

        internal void SetContractRolle(List<ts_DataPersContractRolle> roles)
        {
            roles.ForEach(r => r.SetContract(this));
            m_roles = roles;
        }

        internal void SetContractConfirmations(List<ts_DataPersContractConfirmation> documents)
        {
            m_confirmations = documents;
        }

        /// <summary>The person and the period, as the contract is shown in lists.</summary>
        public string DisplayValue
        {
            get { return ToString(); }
        }

        /// <summary>The right of the user on the contract: the right in its owner group in the contracts area.</summary>
        public GroupRight Schreiben
        {
            get { return ts_evt.Security == null ? GroupRight.Write : ts_evt.Security.User.RightInGroup(ModulGruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.Vertrag); }
        }

        /// <summary>The bonuses agreed in the contract.</summary>
        public List<ts_DataContractBonus> ContractBonus
        {
            get { return m_bonuses ?? (m_bonuses = new ts_DataContractBonus_C(Connection, VertragsNr)); }
        }

        /// <summary>The qualifications of the person the contract covers.</summary>
        public ContractPersonQualificationList PersonQualifications
        {
            get { return m_personQualifications ?? (m_personQualifications = new ContractPersonQualificationList(Connection, this)); }
        }

        /// <summary>The fees for productions (not for a role).</summary>
        public IList<ts_DataPersContractRolle> GetProductionAssignments()
        {
            return ContractRolle.Where(r => r.ProductionId != null && !r.IsRoleFee).ToList();
        }

        /// <summary>Takes the fees that were linked to the contract since it was loaded into its fees, in their order.</summary>
        public void RefreshContractRolle()
        {
            List<ts_DataPersContractRolle> roles = (List<ts_DataPersContractRolle>)ContractRolle;
            roles.AddRange(m_linkedRoles.Where(r => !roles.Contains(r)));
            m_linkedRoles.Clear();
            roles.Sort((a, b) => Nullable.Compare(a.Von, b.Von));
        }

        private readonly List<ts_DataPersContractRolle> m_linkedRoles = new List<ts_DataPersContractRolle>();

        /// <summary>Called by a fee linked to the contract.</summary>
        internal void LinkRole(ts_DataPersContractRolle role)
        {
            if (!m_linkedRoles.Contains(role))
                m_linkedRoles.Add(role);
        }

        /// <summary>When and by whom the contract was made and changed last.</summary>
        public void GetContractCreatedAndModifiedDetails(out DateTime created, out ts_DataUser createdUser, out DateTime lastModified, out ts_DataUser lastModifiedUser)
        {
            object createdAt = IsNew ? null : Connection.ExecuteScalar("SELECT t.CreateAt FROM PersContract t WHERE t.ContractID = @p0", VertragsNr);
            created = createdAt == null ? LastModified : Convert.ToDateTime(createdAt);
            createdUser = UserCreate;
            lastModified = LastModified;
            lastModifiedUser = UserModified;
        }
    }
}
