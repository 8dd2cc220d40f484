/*
 * Maps a row of Contract_Qualification_Person onto the base record's name-keyed storage, linking a
 * contract number to a person's qualification. The linked qualification is loaded by query
 * whenever it is read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table Contract_Qualification_Person: a qualification of the person that a contract is for (e.g. the instruments the contract covers).</summary>
    public class ts_DataContract_Qualification_Person : ts_DataRecord
    {
        /// <summary>
        /// The names here are the keys used by Get and Set below, and Select uses them to build
        /// SelectSql together with the key ContractQualificationPersonID.
        /// </summary>
        private static readonly string[] s_columns = { "ContractID", "QualificationPersonID" };
        internal static readonly string SelectSql = Select("Contract_Qualification_Person", "ContractQualificationPersonID", s_columns);

        internal ts_DataContract_Qualification_Person(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataContract_Qualification_Person(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "Contract_Qualification_Person"; } }

        protected override string KeyColumn { get { return "ContractQualificationPersonID"; } }

        protected override string[] Columns { get { return s_columns; } }

        /// <summary>
        /// Contract number of the link. Setting it only changes the stored value, and nothing is
        /// checked against the contract table.
        /// </summary>
        public int ContractID
        {
            get { return Get<int>("ContractID"); }
            set { Set("ContractID", value); }
        }

        public int QualificationPersonID
        {
            get { return Get<int>("QualificationPersonID"); }
            set { Set("QualificationPersonID", value); }
        }

        /// <summary>
        /// There is no setter, so the link is changed through QualificationPersonID. Each read runs
        /// a query, and the result is null when no qualification row has that key.
        /// </summary>
        public ts_DataQualification_Person QualificationPerson
        {
            get { return Connection.Load(ts_DataQualification_Person.SelectSql + " WHERE t.QualificationPersonID = @p0", r => new ts_DataQualification_Person(Connection, r), QualificationPersonID).FirstOrDefault(); }
        }
    }
}
