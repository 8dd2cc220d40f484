using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>
    /// One row of the table PersContract: a contract of a person from Von to Bis (open when NULL), of a
    /// contract type and status, owned by a module group, with its place in the stage yearbook (BJB...).
    /// Its roles and fees (ContractRolle), work areas (ContractsPerso), details, documents and extra
    /// fields load on first use; Save writes the contract with its loaded roles, work areas and details.
    /// </summary>
    public partial class ts_DataPersContract : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.ContractID, t.PersNr, t.VertragVon, t.VertragBis, t.BJBAufgabeNr, t.BJBGenPos, t.BJBSort, t.BJBPersonNr, " +
                                          "t.VertragsStatusNr, t.VorlagenId, t.GruppeID, t.CostCenterId, t.IsBudgetRelevant, t.TemplateId, t.ContractDescription, " +
                                          "t.ExternalContractNo, t.Urlaub, t.CurrencyRate, t.CurrencyId, t.BJBAusgabe, t.UserCreate, t.IsCanceled, t.BudgetItemId, t.LastModified, t.UserModified FROM PersContract t";

        private int? m_originalStatusNr;
        private int? m_gruppeId;
        private int? m_costCenterId;
        private int? m_templateId;
        private int? m_currencyId;
        private string m_userCreate;
        private ts_DataPersonal m_person;
        private List<ts_DataPersContractRolle> m_roles;
        private List<ts_DataPersContractPerso> m_contractsPerso;
        private List<ts_DataPersContractConfirmation> m_confirmations;
        private List<ts_DataContractField> m_contractFields;
        private ts_DataPersContractDetail m_detail;
        private bool m_detailLoaded;

        internal ts_DataPersContract(TsDBA connection) : base(connection)
        {
            ContractDescription = string.Empty;
            ExernalContractNo = string.Empty;
            BJBGenPos = string.Empty;
            CurrencyRate = 1;
        }

        internal ts_DataPersContract(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ContractID = Field<int>(record, 0);
            PersNr = Field<int>(record, 1);
            VertragVon = Field<DateTime?>(record, 2);
            VertragBis = Field<DateTime?>(record, 3);
            BJBAufgabeNr = Field<int?>(record, 4);
            BJBGenPos = Field<string>(record, 5);
            BJBSort = Field<int?>(record, 6);
            BJBPersonNr = Field<int?>(record, 7);
            VertragsStatusNr = Field<int>(record, 8);
            VorlagenID = Field<int>(record, 9);
            m_gruppeId = Field<int?>(record, 10);
            m_costCenterId = Field<int?>(record, 11);
            IsBudgetRelevant = Field<bool>(record, 12);
            m_templateId = Field<int?>(record, 13);
            ContractDescription = Field<string>(record, 14);
            ExernalContractNo = Field<string>(record, 15);
            Urlaub = Field<int>(record, 16);
            CurrencyRate = Field<double>(record, 17);
            m_currencyId = Field<int?>(record, 18);
            BJBAusgabe = Field<bool>(record, 19);
            m_userCreate = Field<string>(record, 20);
            IsCanceled = Field<bool>(record, 21);
            m_budgetItemId = Field<int?>(record, 22);
            m_originalStatusNr = VertragsStatusNr;
            MarkSaved();
        }

        protected override string Table { get { return "PersContract"; } }

        protected override string KeyColumn { get { return "ContractID"; } }

        protected override string[] Columns
        {
            get
            {
                return new[]
                {
                    "PersNr", "VertragVon", "VertragBis", "BJBAufgabeNr", "BJBGenPos", "BJBSort", "BJBPersonNr", "VertragsStatusNr", "VorlagenId", "GruppeID",
                    "CostCenterId", "IsBudgetRelevant", "TemplateId", "ContractDescription", "ExternalContractNo", "Urlaub", "CurrencyRate", "CurrencyId", "BJBAusgabe", "UserCreate", "IsCanceled", "BudgetItemId"
                };
            }
        }

        protected override object[] GetValues()
        {
            return new object[]
            {
                PersNr, VertragVon, VertragBis, BJBAufgabeNr, BJBGenPos, BJBSort, BJBPersonNr, VertragsStatusNr, VorlagenID, m_gruppeId,
                m_costCenterId, IsBudgetRelevant, m_templateId, ContractDescription, ExernalContractNo, Urlaub, CurrencyRate, m_currencyId, BJBAusgabe, m_userCreate, IsCanceled, m_budgetItemId
            };
        }

        /// <summary>Takes back the values of the <see cref="Columns"/>, in their order (RejectChanges).</summary>
        protected override void SetValues(object[] values)
        {
            PersNr = (int)values[0];
            m_person = null;
            VertragVon = (DateTime?)values[1];
            VertragBis = (DateTime?)values[2];
            BJBAufgabeNr = (int?)values[3];
            BJBGenPos = (string)values[4];
            BJBSort = (int?)values[5];
            BJBPersonNr = (int?)values[6];
            VertragsStatusNr = (int)values[7];
            VorlagenID = (int)values[8];
            m_gruppeId = (int?)values[9];
            m_costCenterId = (int?)values[10];
            IsBudgetRelevant = (bool)values[11];
            m_templateId = (int?)values[12];
            ContractDescription = (string)values[13];
            ExernalContractNo = (string)values[14];
            Urlaub = (int)values[15];
            CurrencyRate = (double)values[16];
            m_currencyId = (int?)values[17];
            BJBAusgabe = (bool)values[18];
            m_userCreate = (string)values[19];
            IsCanceled = (bool)values[20];
            m_budgetItemId = (int?)values[21];
        }

        protected override int Key
        {
            get { return ContractID; }
            set { ContractID = value; }
        }

        internal int ContractID { get; private set; }

        /// <summary>The number of the contract (its key).</summary>
        public int VertragsNr
        {
            get { return ContractID; }
        }

        public int PersNr { get; private set; }

        internal DateTime? VertragVon { get; private set; }

        internal DateTime? VertragBis { get; private set; }

        /// <summary>The yearbook function (ts_DataBuehnenJahrbuchFunction).</summary>
        public int? BJBAufgabeNr { get; set; }

        public string BJBGenPos { get; set; }

        public int? BJBSort { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "ts_DataPersContract_BJBPersonNr", ResourceType = typeof(Properties.Resources))]
        public int? BJBPersonNr { get; set; }

        /// <summary>Whether the contract is printed in the stage yearbook.</summary>
        public bool BJBAusgabe { get; set; }

        /// <summary>The yearbook function of <see cref="BJBAufgabeNr"/>.</summary>
        public ts_DataBuehnenJahrbuchFunction BJBFunction
        {
            get
            {
                return BJBAufgabeNr == null ? null : Connection.Load(ts_DataBuehnenJahrbuchFunction.SelectSql + " WHERE t.FunctionId = @p0",
                    record => new ts_DataBuehnenJahrbuchFunction(Connection, record), BJBAufgabeNr.Value).FirstOrDefault();
            }
            set { BJBAufgabeNr = value == null ? (int?)null : value.FunctionId; }
        }

        public DateTime? Von
        {
            get { return VertragVon; }
            set { VertragVon = value; }
        }

        public DateTime? Bis
        {
            get { return VertragBis; }
            set { VertragBis = value; }
        }

        /// <summary>The start, or the start of the base period when the contract has none.</summary>
        public DateTime VonOrBase
        {
            get { return Von ?? ts_DateTime.BaseDatePeriod.Start; }
        }

        /// <summary>The period of the contract (open ends reach the earliest and latest date).</summary>
        public Zeitraum Period
        {
            get { return new Zeitraum(Von, Bis); }
        }

        public ts_DataPersonal Person
        {
            get
            {
                return m_person ?? (m_person = Connection.Load(ts_DataPersonal.SelectSql + " WHERE t.PersNr = @p0",
                    record => new ts_DataPersonal(Connection, record), PersNr).FirstOrDefault());
            }
            set
            {
                m_person = value;
                PersNr = value == null ? 0 : value.PersNr;
            }
        }

        /// <summary>The name of the person as "Nachname, Vorname".</summary>
        public string PersonName
        {
            get { return Person == null ? string.Empty : Person.ToString("R"); }
        }

        /// <summary>The module group owning the contract.</summary>
        public ts_DataGroup ModulGruppe
        {
            get { return m_gruppeId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataGroup_C>(ts_BasicData.Group).FirstOrDefault(g => g.GruppeID == m_gruppeId); }
            set
            {
                m_gruppeId = value == null ? (int?)null : value.GruppeID;
                OnPropertyChanged("ModulGruppe");
            }
        }

        /// <summary>The number of the contract type.</summary>
        public int VorlagenID { get; set; }

        public ts_DataPersContractType ContractType
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataPersContractType_C>(ts_BasicData.ContractType).FirstOrDefault(t => t.VorlagenId == VorlagenID); }
            set { VorlagenID = value == null ? 0 : value.VorlagenId; }
        }

        /// <summary>The number of the status.</summary>
        public int VertragsStatusNr { get; set; }

        public ts_DataPersContractStatus VertragsStatus
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataPersContractStatus_C>(ts_BasicData.StatusProj).FirstOrDefault(s => s.VertragsStatusNr == VertragsStatusNr); }
            set { VertragsStatusNr = value == null ? 0 : value.VertragsStatusNr; }
        }

        /// <summary>The status the contract had when it was read or saved last; null for a new contract.</summary>
        public ts_DataPersContractStatus OriginalStatus
        {
            get
            {
                return m_originalStatusNr == null ? null
                    : ts_evt.BasicCache.GetData_C<ts_DataPersContractStatus_C>(ts_BasicData.StatusProj).FirstOrDefault(s => s.VertragsStatusNr == m_originalStatusNr);
            }
        }

        /// <summary>What has changed since the contract was read or saved.</summary>
        public ContractChanges ContractChanges
        {
            get { return m_originalStatusNr != VertragsStatusNr ? ContractChanges.Status : ContractChanges.None; }
        }

        public bool IsBudgetRelevant { get; set; }

        public ts_DataCostCenter CostCenter
        {
            get { return m_costCenterId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenter).FirstOrDefault(c => c.CostCenterId == m_costCenterId); }
            set { m_costCenterId = value == null ? (int?)null : value.CostCenterId; }
        }

        /// <summary>The cost center of the contract, else the default one of its main work area's department.</summary>
        public ts_DataCostCenter EffectiveCostCenter
        {
            get
            {
                if (CostCenter != null || ContractPerso == null || ContractPerso.Arbeitsbereich == null || ContractPerso.Arbeitsbereich.DienstplanArten == null)
                    return CostCenter;
                return ContractPerso.Arbeitsbereich.DienstplanArten.DefaultCostCenter;
            }
        }

        /// <summary>The document template chosen for the contract; null when the contract type's one applies.</summary>
        public ts_DataTemplate Template
        {
            get { return m_templateId == null ? null : ts_DataTemplate_C.GetTemplate(Connection, m_templateId.Value); }
            set { m_templateId = value == null ? (int?)null : value.VorlagenId; }
        }

        /// <summary>The template of the contract, else that of its contract type.</summary>
        public ts_DataTemplate TemplateEffective
        {
            get { return Template ?? (ContractType == null ? null : ContractType.Template); }
        }

        public string ContractDescription { get; set; }

        /// <summary>The number the contract has outside the program.</summary>
        public string ExernalContractNo { get; set; }

        /// <summary>The days of leave.</summary>
        public int Urlaub { get; set; }

        /// <summary>The rate of the foreign currency the fees are agreed in.</summary>
        public double CurrencyRate { get; set; }

        /// <summary>The currency the fees are agreed in; null for the home currency.</summary>
        public ts_DataCurrency ForeignCurrency
        {
            get
            {
                return m_currencyId == null ? null : Connection.Load(ts_DataCurrency.SelectSql + " WHERE t.CurrencyId = @p0",
                    record => new ts_DataCurrency(Connection, record), m_currencyId.Value).FirstOrDefault();
            }
            set { m_currencyId = value == null ? (int?)null : value.CurrencyId; }
        }

        /// <summary>The user who created the contract.</summary>
        public ts_DataUser UserCreate
        {
            get { return string.IsNullOrEmpty(m_userCreate) ? null : new ts_DataUser(m_userCreate); }
        }

        /// <summary>The contract itself, for the callers that reach a contract through its data.</summary>
        public ts_DataPersContract ContractData
        {
            get { return this; }
        }

        /// <summary>The roles and fees, ordered by start.</summary>
        public IList<ts_DataPersContractRolle> ContractRolle
        {
            get
            {
                if (m_roles == null)
                {
                    m_roles = IsNew ? new List<ts_DataPersContractRolle>()
                        : Connection.Load(ts_DataPersContractRolle.SelectSql + " WHERE t.ContractID = @p0 ORDER BY t.DifferingStart, t.ContractRolleId",
                            record => new ts_DataPersContractRolle(Connection, record), ContractID);
                    m_roles.ForEach(r => r.PersContract = this);
                }
                return m_roles;
            }
        }

        /// <summary>The work areas of the contract, the main one first.</summary>
        public IList<ts_DataPersContractPerso> ContractsPerso
        {
            get
            {
                if (m_contractsPerso == null)
                {
                    m_contractsPerso = IsNew ? new List<ts_DataPersContractPerso>()
                        : Connection.Load(ts_DataPersContractPerso.SelectSql + " WHERE t.ContractID = @p0 ORDER BY t.IsMainWorkArea DESC, t.PersSort",
                            record => new ts_DataPersContractPerso(Connection, record), ContractID);
                    m_contractsPerso.ForEach(p => p.Vertrag = this);
                }
                return m_contractsPerso;
            }
        }

        public bool HasContractPerso
        {
            get { return ContractPerso != null; }
        }

        /// <summary>The main work area of the contract; null when it has none.</summary>
        public ts_DataPersContractPerso ContractPerso
        {
            get { return ContractsPerso.FirstOrDefault(p => p.IsMainWorkArea) ?? ContractsPerso.FirstOrDefault(); }
        }

        /// <summary>The details (agency, fees on tour, notes); null until created.</summary>
        public ts_DataPersContractDetail ContractDetail
        {
            get
            {
                if (!m_detailLoaded)
                {
                    m_detailLoaded = true;
                    if (!IsNew)
                    {
                        m_detail = Connection.Load(ts_DataPersContractDetail.SelectSql + " WHERE t.ContractID = @p0",
                            record => new ts_DataPersContractDetail(Connection, record), ContractID).FirstOrDefault();
                    }
                    if (m_detail != null)
                        m_detail.Contract = this;
                }
                return m_detail;
            }
        }

        /// <summary>Gives the contract new details unless it has some (untouched, they are no change); the contract's details.</summary>
        public ts_DataPersContractDetail CreateContractDetail()
        {
            if (ContractDetail == null)
                m_detail = new ts_DataPersContractDetail(Connection) { Contract = this, IsDirty = false };
            return m_detail;
        }

        /// <summary>The documents of the contract, the newest first.</summary>
        public IList<ts_DataPersContractConfirmation> ContractConfirmations
        {
            get
            {
                if (m_confirmations == null)
                {
                    m_confirmations = IsNew ? new List<ts_DataPersContractConfirmation>()
                        : Connection.Load(ts_DataPersContractConfirmation.SelectSql + " WHERE t.ContractID = @p0 ORDER BY t.DocumentDate DESC, t.ContractConfirmationId DESC",
                            record => new ts_DataPersContractConfirmation(Connection, record), ContractID);
                    m_confirmations.ForEach(c => c.Contract = this);
                }
                return m_confirmations;
            }
        }

        /// <summary>The newest document; null when there is none.</summary>
        public ts_DataPersContractConfirmation LatestContractConfirmation
        {
            get { return ContractConfirmations.FirstOrDefault(); }
        }

        /// <summary>The values of the extra fields.</summary>
        public IList<ts_DataContractField> ContractFields
        {
            get { return m_contractFields ?? (m_contractFields = IsNew ? new List<ts_DataContractField>() : new ts_DataContractField_C(Connection, this)); }
        }

        /// <summary>The fees for a period (not for single roles), ordered by start.</summary>
        public IEnumerable<ts_DataPersContractRolle> GetPeriodFees()
        {
            return ContractRolle.Where(r => r.IsPeriodFee).OrderBy(r => r.Von);
        }

        /// <summary>The period fee valid on the day; null when there is none.</summary>
        public ts_DataPersContractRolle GetPeriodFeeSalary(DateTime day)
        {
            return GetPeriodFees().FirstOrDefault(r => r.Period.ContainsDate(day));
        }

        /// <summary>The productions of the roles (directly or through the role's production), each once.</summary>
        public IEnumerable<ts_DataStueck> GetAssignedProductions()
        {
            return ContractRolle.Select(r => r.Production ?? (r.Role == null ? null : r.Role.Stueck)).Where(p => p != null).Distinct().ToList();
        }

        /// <summary>Saves the contract, then its loaded details, work areas and roles (with their dates).</summary>
        public override bool Save(out string message)
        {
            if (IsNew && m_userCreate == null)
                m_userCreate = Connection.UserName;
            if (!base.Save(out message))
                return false;
            m_originalStatusNr = VertragsStatusNr;

            var children = new List<IDataClass>();
            if (m_detail != null)
                children.Add(m_detail);
            if (m_contractsPerso != null)
            {
                m_contractsPerso.ForEach(p => p.Vertrag = this);
                children.AddRange(m_contractsPerso);
            }
            if (m_roles != null)
                children.AddRange(m_roles);
            foreach (IDataClass child in children.Where(c => c.IsDirty || c is ts_DataPersContractRolle))
            {
                if (!child.Save(out message))
                    return false;
            }
            return true;
        }

        /// <summary>Deletes the contract with its details, work areas and extra fields.</summary>
        public override bool Delete()
        {
            if (IsNew)
                return false;
            Connection.ExecuteNonQuery("DELETE FROM ContractField WHERE ContractID = @p0", ContractID);
            Connection.ExecuteNonQuery("DELETE FROM PersContractDetail WHERE ContractID = @p0", ContractID);
            Connection.ExecuteNonQuery("DELETE FROM PersContractPerso WHERE ContractID = @p0", ContractID);
            return base.Delete();
        }

        public override string ToString()
        {
            return PersonName + " (" + Period + ")";
        }
    }
}
