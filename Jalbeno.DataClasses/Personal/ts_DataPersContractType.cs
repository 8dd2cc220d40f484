using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Plan;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>
    /// One row of the table PersContractType: a contract type (kind VArt, module), its document template,
    /// its status sequence (validation type), the extra fields its contracts have and the formula of a
    /// contract's budget value.
    /// </summary>
    public partial class ts_DataPersContractType : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.VorlagenId, t.Name, t.VArt, t.Modul, t.BudgetValueFormula, t.ValidationTypeId, t.TemplateId, t.LastModified, t.UserModified FROM PersContractType t";

        private readonly int? m_validationTypeId;
        private readonly int? m_templateId;
        private List<ts_DataContractType_ContractFieldType> m_contractFieldTypes;

        internal ts_DataPersContractType(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            VorlagenId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            VArt = Field<ts_VArt>(record, 2);
            Module = Field<ts_Module>(record, 3);
            BudgetValueFormula = Field<string>(record, 4);
            m_validationTypeId = Field<int?>(record, 5);
            m_templateId = Field<int?>(record, 6);
        }

        public override int Value
        {
            get { return VorlagenId; }
        }

        public int VorlagenId { get; private set; }

        public string Name { get; private set; }

        public ts_VArt VArt { get; private set; }

        public ts_Module Module { get; private set; }

        /// <summary>The formula of a contract's budget value; empty when the budget comes from the fees.</summary>
        public string BudgetValueFormula { get; private set; }

        /// <summary>The status sequence of the type's contracts; null when they have none.</summary>
        public ts_DataPersContractValidationType PersContractValidationType
        {
            get
            {
                return m_validationTypeId == null ? null : Connection.Load(ts_DataPersContractValidationType.SelectSql + " WHERE t.ValidationTypeId = @p0",
                    record => new ts_DataPersContractValidationType(Connection, record), m_validationTypeId.Value).FirstOrDefault();
            }
        }

        /// <summary>The document template of the type's contracts; null when it has none.</summary>
        public ts_DataTemplate Template
        {
            get { return m_templateId == null ? null : ts_DataTemplate_C.GetTemplate(Connection, m_templateId.Value); }
        }

        /// <summary>The extra fields of the type's contracts, in their order.</summary>
        public IList<ts_DataContractType_ContractFieldType> ContractFieldTypes
        {
            get
            {
                return m_contractFieldTypes ?? (m_contractFieldTypes = Connection.Load(ts_DataContractType_ContractFieldType.SelectSql + " WHERE t.VorlagenId = @p0 ORDER BY t.Sort",
                    record => new ts_DataContractType_ContractFieldType(Connection, record), VorlagenId));
            }
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>The kinds of contracts.</summary>
        public enum ts_VArt
        {
            Standard = 0,
            Gastspiel = 1,
            Premieren = 2,
            // The kinds part 023 tells apart; its Dispo kinds are the three the contract service pays by: the guest
            // contract (Extra), the season contract and the ensemble (F, the one kind that is no guest contract).
            Unspecified = Standard,
            GA = Gastspiel,
            Ensemble = Premieren,
            F = Ensemble,
            NV = 4,
            Produktion = 5,
            Season = Standard,
            Service = 7,
            Sonstige = 8,
            Extra = Gastspiel,
            /// <summary>Contracts of the library (performance rights).</summary>
            Biblio = 10,

            // The kinds of staff contracts part 029 tells apart.
            Temp = 11,
            Einsatzpersonal = 12,

            // The kinds the budget (part 005) filters fees by.
            /// <summary>Guest contracts for casts.</summary>
            Cast = Gastspiel,
            /// <summary>In a filter of kinds: every kind.</summary>
            All = -1,

            // The kinds of staff contracts of the collectives (part 006), flags above the numbered kinds, so that a filter may
            // name several in one value.
            FIX = 1 << 16,
            /// <summary>Without end (the fixed engagement).</summary>
            unbefristet = FIX,
            Dauervertrag = FIX,
            NEV = 1 << 17,
            FREI = 1 << 18,
            DM = 1 << 19,
            SOLI = 1 << 20,
            AZUBI = 1 << 21,
            ZEIT = 1 << 22
        }
    }
}
