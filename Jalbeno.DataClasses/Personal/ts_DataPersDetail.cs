/*
 * Maps the PersDetails row of a person. Its key column is PersNr itself, so each person has at
 * most one details row. Plain columns are read and written through Get and Set by column name. The
 * health insurance and tax office are stored as nullable contact numbers and resolved to
 * ts_DataPersonal objects when read. GeburtsdatumString offers the birth date as text, converting
 * in both directions. Permission does not depend on the row and asks ts_DataPersDetail_C for the
 * right.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersDetails: the personal details of a person (birth, civil names, identity papers, taxes, health insurance), under the number of the person.</summary>
    public class ts_DataPersDetail : ts_DataRecord
    {
        /// <summary>
        /// Includes PersNr, the key, as a stored column. The Get and Set names below must match
        /// these strings exactly.
        /// </summary>
        private static readonly string[] s_columns = { "PersNr", "Geburtsdatum", "Geburtsort", "VersNr", "CivilFirstName", "CivilLastName", "MiddleNames", "Nationalitaet", "FamilyStatusId", "HealthInsuranceNo", "HealthInsuranceType", "HealthInsuranceId", "TaxOfficeId", "HealthFund", "Finanzamt", "SteuerNr", "UstID", "IdentityCardNo", "IdentityCardIssuedIn", "PassNr", "PassAmt", "PassCity", "StageSupplyNo", "Memo", "IsLocked", "IdentityCardIssuedOn", "IdentityCardValidTo", "PassDateOfIssue", "PassExpirationDate" };
        /// <summary>
        /// PersNr is both the key and a column, so selecting by key finds the details of a person.
        /// </summary>
        internal static readonly string SelectSql = Select("PersDetails", "PersNr", s_columns);

        internal ts_DataPersDetail(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPersDetail(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "PersDetails"; } }

        protected override string KeyColumn { get { return "PersNr"; } }

        protected override string[] Columns { get { return s_columns; } }

        /// <summary>
        /// The internal column accessor. The public PersNr below reads and writes through it.
        /// </summary>
        internal int PersNrColumn
        {
            get { return Get<int>("PersNr"); }
            set { Set("PersNr", value); }
        }

        public DateTime? Geburtsdatum
        {
            get { return Get<DateTime?>("Geburtsdatum"); }
            set { Set("Geburtsdatum", value); }
        }

        public string Geburtsort
        {
            get { return Get<string>("Geburtsort"); }
            set { Set("Geburtsort", value); }
        }

        /// <summary>The social security number.</summary>
        public string VersNr
        {
            get { return Get<string>("VersNr"); }
            set { Set("VersNr", value); }
        }

        public string CivilFirstName
        {
            get { return Get<string>("CivilFirstName"); }
            set { Set("CivilFirstName", value); }
        }

        public string CivilLastName
        {
            get { return Get<string>("CivilLastName"); }
            set { Set("CivilLastName", value); }
        }

        public string MiddleNames
        {
            get { return Get<string>("MiddleNames"); }
            set { Set("MiddleNames", value); }
        }

        public string Nationalitaet
        {
            get { return Get<string>("Nationalitaet"); }
            set { Set("Nationalitaet", value); }
        }

        /// <summary>
        /// Stored as the enum's number. A row holding 0 reads as undefined.
        /// </summary>
        public eFamilyStatusId FamilyStatusId
        {
            get { return Get<eFamilyStatusId>("FamilyStatusId"); }
            set { Set("FamilyStatusId", value); }
        }

        public string HealthInsuranceNo
        {
            get { return Get<string>("HealthInsuranceNo"); }
            set { Set("HealthInsuranceNo", value); }
        }

        /// <summary>
        /// Stored through Get and Set as a HealthInsuranceType value.
        /// </summary>
        public HealthInsuranceType HealthInsuranceType
        {
            get { return Get<HealthInsuranceType>("HealthInsuranceType"); }
            set { Set("HealthInsuranceType", value); }
        }

        /// <summary>
        /// The PersNr of the contact that is the health insurance, or null when none is set. It is
        /// resolved by HealthInsurance.
        /// </summary>
        internal int? HealthInsuranceId
        {
            get { return Get<int?>("HealthInsuranceId"); }
            set { Set("HealthInsuranceId", value); }
        }

        /// <summary>
        /// The PersNr of the contact that is the tax office, or null when none is set. It is
        /// resolved by TaxOffice.
        /// </summary>
        internal int? TaxOfficeId
        {
            get { return Get<int?>("TaxOfficeId"); }
            set { Set("TaxOfficeId", value); }
        }

        public string HealthFund
        {
            get { return Get<string>("HealthFund"); }
            set { Set("HealthFund", value); }
        }

        /// <summary>
        /// A free text field, separate from the TaxOfficeId link.
        /// </summary>
        public string Finanzamt
        {
            get { return Get<string>("Finanzamt"); }
            set { Set("Finanzamt", value); }
        }

        public string SteuerNr
        {
            get { return Get<string>("SteuerNr"); }
            set { Set("SteuerNr", value); }
        }

        public string UstID
        {
            get { return Get<string>("UstID"); }
            set { Set("UstID", value); }
        }

        public string IdentityCardNo
        {
            get { return Get<string>("IdentityCardNo"); }
            set { Set("IdentityCardNo", value); }
        }

        public string IdentityCardIssuedIn
        {
            get { return Get<string>("IdentityCardIssuedIn"); }
            set { Set("IdentityCardIssuedIn", value); }
        }

        public string PassNr
        {
            get { return Get<string>("PassNr"); }
            set { Set("PassNr", value); }
        }

        public string PassAmt
        {
            get { return Get<string>("PassAmt"); }
            set { Set("PassAmt", value); }
        }

        public string PassCity
        {
            get { return Get<string>("PassCity"); }
            set { Set("PassCity", value); }
        }

        public string StageSupplyNo
        {
            get { return Get<string>("StageSupplyNo"); }
            set { Set("StageSupplyNo", value); }
        }

        public string Memo
        {
            get { return Get<string>("Memo"); }
            set { Set("Memo", value); }
        }

        /// <summary>
        /// A plain stored flag. Nothing in this class checks it before Set.
        /// </summary>
        public bool IsLocked
        {
            get { return Get<bool>("IsLocked"); }
            set { Set("IsLocked", value); }
        }

        /// <summary>The number of the person the details belong to.</summary>
        public int PersNr
        {
            // Passes straight through to PersNrColumn, so both names change the same column.
            get { return PersNrColumn; }
            set { PersNrColumn = value; }
        }

        /// <summary>The marital status.</summary>
        public enum eFamilyStatusId
        {
            /// <summary>
            /// Undefined is 0, so it is the value of a row that never had a status set.
            /// </summary>
            undefined = 0,
            single = 1,
            married = 2,
            divorced = 3,
            widowed = 4
        }

        /// <summary>The birth date as text (as imported); a text that is no date clears it.</summary>
        public string GeburtsdatumString
        {
            // A null date gives an empty string. Otherwise the date is formatted with the current
            // culture's short date pattern.
            get { return Geburtsdatum == null ? string.Empty : Geburtsdatum.Value.ToShortDateString(); }
            set
            {
                // TryParse uses the current culture. A text like "abc", an empty text or null
                // gives false, so the date is cleared instead of an exception being thrown.
                DateTime date;
                Geburtsdatum = DateTime.TryParse(value, out date) ? date : (DateTime?)null;
            }
        }

        /// <summary>The health insurance (a contact).</summary>
        public ts_DataPersonal HealthInsurance
        {
            // A null id returns null without touching the database. Otherwise the contact is
            // loaded again on each read.
            get { return HealthInsuranceId == null ? null : ts_DataPersonal.Load(Connection, HealthInsuranceId.Value); }
            // A null contact clears the id. Any other contact stores its PersNr.
            set { HealthInsuranceId = value == null ? (int?)null : value.PersNr; }
        }

        /// <summary>The tax office (a contact).</summary>
        public ts_DataPersonal TaxOffice
        {
            // Works like HealthInsurance: null without a query when no id is set, and a fresh load
            // on each read.
            get { return TaxOfficeId == null ? null : ts_DataPersonal.Load(Connection, TaxOfficeId.Value); }
            set { TaxOfficeId = value == null ? (int?)null : value.PersNr; }
        }

        /// <summary>The right of the user on the personal details.</summary>
        public SQLRight Permission
        {
            // Every details row gives the same answer, because the right is read from the
            // collection's static method and not from this row.
            get { return ts_DataPersDetail_C.GetPermission(); }
        }

        /// <summary>The day the identity card was issued.</summary>
        public DateTime? IdentityCardIssuedOn
        {
            get { return Get<DateTime?>("IdentityCardIssuedOn"); }
            set { Set("IdentityCardIssuedOn", value); }
        }

        /// <summary>The last day the identity card is valid.</summary>
        public DateTime? IdentityCardValidTo
        {
            get { return Get<DateTime?>("IdentityCardValidTo"); }
            set { Set("IdentityCardValidTo", value); }
        }

        /// <summary>The day the passport was issued.</summary>
        public DateTime? PassDateOfIssue
        {
            get { return Get<DateTime?>("PassDateOfIssue"); }
            set { Set("PassDateOfIssue", value); }
        }

        /// <summary>The day the passport expires.</summary>
        public DateTime? PassExpirationDate
        {
            get { return Get<DateTime?>("PassExpirationDate"); }
            set { Set("PassExpirationDate", value); }
        }
    }
}
