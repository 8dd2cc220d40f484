/*
 * Holds one bank account of a person from the BankAccount table. Every value lives in the base
 * record under its column name, and each getter and setter goes through Get and Set. Because of
 * that, each property's name string must be one of s_columns. The key BankAccountId comes from the
 * base Key and has no setter here. A person's accounts are ranked by Sort, and the first one is
 * the main account.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table BankAccount: a bank account of a person; the first by Sort is the main one.</summary>
    public class ts_DataBankAccount : ts_DataRecord
    {
        /// <summary>
        /// Column names must match the table exactly; the PersNr column is exposed publicly as
        /// PersID.
        /// </summary>
        private static readonly string[] s_columns = { "PersNr", "AccountHolder", "AccountNumber", "BankCode", "BankName", "Iban", "SWIFTNumber", "Sort", "City", "PostalCode", "CountryCode", "Note", "IsLocked" };
        internal static readonly string SelectSql = Select("BankAccount", "BankAccountId", s_columns);

        internal ts_DataBankAccount(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataBankAccount(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "BankAccount"; } }

        protected override string KeyColumn { get { return "BankAccountId"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int BankAccountId
        {
            // Read only here; the value is the base class's Key.
            get { return Key; }
        }

        /// <summary>The person the account belongs to.</summary>
        public int PersID
        {
            // The column is PersNr although the property is called PersID; both names refer to the
            // same value.
            get { return Get<int>("PersNr"); }
            set { Set("PersNr", value); }
        }

        public string AccountHolder
        {
            get { return Get<string>("AccountHolder"); }
            set { Set("AccountHolder", value); }
        }

        public string AccountNumber
        {
            get { return Get<string>("AccountNumber"); }
            set { Set("AccountNumber", value); }
        }

        public string BankCode
        {
            get { return Get<string>("BankCode"); }
            set { Set("BankCode", value); }
        }

        public string BankName
        {
            get { return Get<string>("BankName"); }
            set { Set("BankName", value); }
        }

        public string Iban
        {
            get { return Get<string>("Iban"); }
            set { Set("Iban", value); }
        }

        public string SWIFTNumber
        {
            get { return Get<string>("SWIFTNumber"); }
            set { Set("SWIFTNumber", value); }
        }

        /// <summary>
        /// A lower Sort ranks first, and the first account by Sort counts as the person's main one.
        /// </summary>
        public int Sort
        {
            get { return Get<int>("Sort"); }
            set { Set("Sort", value); }
        }

        public string City
        {
            get { return Get<string>("City"); }
            set { Set("City", value); }
        }

        public string PostalCode
        {
            get { return Get<string>("PostalCode"); }
            set { Set("PostalCode", value); }
        }

        public string CountryCode
        {
            get { return Get<string>("CountryCode"); }
            set { Set("CountryCode", value); }
        }

        public string Note
        {
            get { return Get<string>("Note"); }
            set { Set("Note", value); }
        }

        public bool IsLocked
        {
            get { return Get<bool>("IsLocked"); }
            set { Set("IsLocked", value); }
        }

        internal int PersNr
        {
            // An internal alias that returns PersID, so it reads the same PersNr column.
            get { return PersID; }
        }

        public override string ToString()
        {
            // Lists show the bank name, not the holder or the IBAN.
            return BankName;
        }
    }
}
