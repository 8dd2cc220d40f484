/*
 * Maps one PersContractDetail row to an editable object that the base class stores through Table,
 * KeyColumn, Columns and GetValues. The record constructor reads columns by their position in
 * SelectSql, turns the payment text into eAuszahlen and marks the object saved. GetValues returns
 * the values in the order of Columns, which leaves out the key. The contract link is kept as an id
 * plus an optional object, and the agency only as a nullable id that Agentur resolves with a query
 * on each read.
 */
using System;
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>
    /// One row of the table PersContractDetail: the details of a contract: its agency and the agency's
    /// share, tax and payment terms, travel and lodging costs per performance, and notes.
    /// </summary>
    public class ts_DataPersContractDetail : ts_DataEditable
    {
        /// <summary>
        /// Positions here must match the Field indexes in the record constructor, from 0 for the
        /// key and 1 for the contract to 20 for Zuwendungen; LastModified and UserModified follow
        /// at 21 and 22.
        /// </summary>
        internal const string SelectSql = "SELECT t.PersContractDetailId, t.ContractID, t.AgenturId, t.AgentBetrag, t.AgentGast, t.AgentProz, t.AuslaenderSteuer, t.Auszahlung, " +
                                          "t.Gagenverhandlung, t.HasPriority, t.HonorarUeberspiel, t.Memo1, t.Memo2, t.Memo3, t.Memo4, t.Memo5, t.Memo6, t.Optionen, " +
                                          "t.ReiseKostenProVst, t.UnterkunftProVst, t.Zuwendungen, t.LastModified, t.UserModified FROM PersContractDetail t";

        private int m_contractId;
        private int? m_agenturId;
        private ts_DataPersContract m_contract;

        internal ts_DataPersContractDetail(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPersContractDetail(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            PersContractDetailId = Field<int>(record, 0);
            m_contractId = Field<int>(record, 1);
            // Read as nullable, so a row without agency keeps null and Agentur then returns null
            // without a query.
            m_agenturId = Field<int?>(record, 2);
            AgentBetrag = Field<double>(record, 3);
            AgentGast = Field<bool>(record, 4);
            AgentProz = Field<double>(record, 5);
            AuslaenderSteuer = Field<bool>(record, 6);
            eAuszahlen payment;
            // The column holds the enum name as text; text that names no member, including empty
            // or null, falls back to Ueberweisung. Enum.TryParse also accepts a number, so "1"
            // gives Bar.
            Auszahlung = Enum.TryParse(Field<string>(record, 7), out payment) ? payment : eAuszahlen.Ueberweisung;
            Gagenverhandlung = Field<string>(record, 8);
            HasPriority = Field<bool>(record, 9);
            HonorarUeberspiel = Field<double>(record, 10);
            Memo1 = Field<string>(record, 11);
            Memo2 = Field<string>(record, 12);
            Memo3 = Field<string>(record, 13);
            Memo4 = Field<string>(record, 14);
            Memo5 = Field<string>(record, 15);
            Memo6 = Field<string>(record, 16);
            Optionen = Field<string>(record, 17);
            ReiseKostenProVst = Field<double>(record, 18);
            UnterkunftProVst = Field<double>(record, 19);
            Zuwendungen = Field<string>(record, 20);
            MarkSaved();
        }

        protected override string Table { get { return "PersContractDetail"; } }

        protected override string KeyColumn { get { return "PersContractDetailId"; } }

        /// <summary>
        /// Must list the columns in the same order as GetValues; the key column is not part of it.
        /// </summary>
        protected override string[] Columns
        {
            get
            {
                return new[]
                {
                    "ContractID", "AgenturId", "AgentBetrag", "AgentGast", "AgentProz", "AuslaenderSteuer", "Auszahlung", "Gagenverhandlung", "HasPriority",
                    "HonorarUeberspiel", "Memo1", "Memo2", "Memo3", "Memo4", "Memo5", "Memo6", "Optionen", "ReiseKostenProVst", "UnterkunftProVst", "Zuwendungen"
                };
            }
        }

        protected override object[] GetValues()
        {
            // The contract id comes from the linked contract when one is set, else from the stored
            // id; Auszahlung is written by name, such as "Scheck", the same form the constructor
            // parses.
            return new object[]
            {
                m_contract == null ? m_contractId : m_contract.VertragsNr, m_agenturId, AgentBetrag, AgentGast, AgentProz, AuslaenderSteuer, Auszahlung.ToString(), Gagenverhandlung,
                HasPriority, HonorarUeberspiel, Memo1, Memo2, Memo3, Memo4, Memo5, Memo6, Optionen, ReiseKostenProVst, UnterkunftProVst, Zuwendungen
            };
        }

        protected override int Key
        {
            get { return PersContractDetailId; }
            set { PersContractDetailId = value; }
        }

        internal int PersContractDetailId { get; private set; }

        internal ts_DataPersContract Contract
        {
            get { return m_contract; }
            set
            {
                m_contract = value;
                // Keeps the id in step with the object; null clears it to 0.
                m_contractId = value == null ? 0 : value.VertragsNr;
            }
        }

        /// <summary>The agency of the contract's person; null when there is none.</summary>
        public ts_DataPersonal Agentur
        {
            get
            {
                // Not cached: every read queries the Personal table again, and a person number
                // with no row gives null.
                return m_agenturId == null ? null : Connection.Load(ts_DataPersonal.SelectSql + " WHERE t.PersNr = @p0",
                    record => new ts_DataPersonal(Connection, record), m_agenturId.Value).FirstOrDefault();
            }
            // Setting null stores no agency; otherwise only the person number is kept, not the
            // object.
            set { m_agenturId = value == null ? (int?)null : value.PersNr; }
        }

        /// <summary>The agency's fee as an amount.</summary>
        public double AgentBetrag { get; set; }

        /// <summary>Whether the guest pays the agency.</summary>
        public bool AgentGast { get; set; }

        /// <summary>The agency's fee in percent.</summary>
        public double AgentProz { get; set; }

        /// <summary>Whether the tax for foreigners applies.</summary>
        public bool AuslaenderSteuer { get; set; }

        /// <summary>How the fee is paid (column Auszahlung, by name).</summary>
        public eAuszahlen Auszahlung { get; set; }

        public string Gagenverhandlung { get; set; }

        public bool HasPriority { get; set; }

        public double HonorarUeberspiel { get; set; }

        public string Memo1 { get; set; }

        public string Memo2 { get; set; }

        public string Memo3 { get; set; }

        public string Memo4 { get; set; }

        public string Memo5 { get; set; }

        public string Memo6 { get; set; }

        public string Optionen { get; set; }

        public double ReiseKostenProVst { get; set; }

        public double UnterkunftProVst { get; set; }

        public string Zuwendungen { get; set; }

        /// <summary>How a fee is paid.</summary>
        public enum eAuszahlen
        {
            /// <summary>
            /// Value 0, so also the default and the fallback the record constructor uses for text
            /// that names no member.
            /// </summary>
            Ueberweisung,
            Bar,
            Scheck
        }
    }
}
