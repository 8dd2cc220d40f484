/*
 * Maps one qualification of a person, reading and writing columns by name through the base record.
 * The person and the qualification are stored only as numbers. Qualification looks its number up
 * in the cached qualification list, while Person loads the person through ts_DataPersonal.Load on
 * each read. Setting either one to null stores 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table Qualification_Person: a qualification of a person, with a description, the date it was gained, a note and its priority.</summary>
    public class ts_DataQualification_Person : ts_DataRecord
    {
        /// <summary>
        /// The key QualificationPersonID is left out here and passed to Select on its own.
        /// </summary>
        private static readonly string[] s_columns = { "PersNr", "QualificationID", "Description", "DateOfQualification", "Note", "Priority" };
        internal static readonly string SelectSql = Select("Qualification_Person", "QualificationPersonID", s_columns);

        internal ts_DataQualification_Person(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataQualification_Person(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "Qualification_Person"; } }

        protected override string KeyColumn { get { return "QualificationPersonID"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int QualificationPersonID
        {
            get { return Key; }
        }

        public int PersNr
        {
            get { return Get<int>("PersNr"); }
            set { Set("PersNr", value); }
        }

        internal int QualificationID
        {
            get { return Get<int>("QualificationID"); }
            set { Set("QualificationID", value); }
        }

        /// <summary>
        /// A public, read-only view of the internal qualification number.
        /// </summary>
        public int QualificationId
        {
            get { return QualificationID; }
        }

        public string Description
        {
            get { return Get<string>("Description"); }
            set { Set("Description", value); }
        }

        public DateTime? DateOfQualification
        {
            // Null means no date is stored.
            get { return Get<DateTime?>("DateOfQualification"); }
            set { Set("DateOfQualification", value); }
        }

        public string Note
        {
            get { return Get<string>("Note"); }
            set { Set("Note", value); }
        }

        public int Priority
        {
            get { return Get<int>("Priority"); }
            set { Set("Priority", value); }
        }

        public ts_DataQualification Qualification
        {
            // Null when the cached list has no qualification with this number.
            get { return ts_evt.BasicCache.GetData_C<ts_DataQualification_C>(ts_BasicData.Qualifications).FirstOrDefault(q => q.QualificationID == QualificationID); }
            set { QualificationID = value == null ? 0 : value.QualificationID; }
        }

        public ts_DataPersonal Person
        {
            // Nothing is kept between reads; each access goes through ts_DataPersonal.Load with
            // the record's connection.
            get { return ts_DataPersonal.Load(Connection, PersNr); }
            set { PersNr = value == null ? 0 : value.PersNr; }
        }

        public override string ToString()
        {
            // Gives empty text rather than null when the qualification is not found, so callers
            // always get a string.
            return Qualification == null ? string.Empty : Qualification.Name;
        }
    }
}
