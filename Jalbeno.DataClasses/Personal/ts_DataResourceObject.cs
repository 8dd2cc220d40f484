/*
 * Base for records of the table ResourceObject. It fixes the table and the key, and maps the
 * shared columns by name. Columns is not given here, so each subclass supplies it.
 */
using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table ResourceObject: an object of a resource that a person owns (its name, value and a note).</summary>
    public abstract class ts_DataResourceObject : ts_DataRecord
    {
        protected ts_DataResourceObject(TsDBA connection) : base(connection)
        {
        }

        protected ts_DataResourceObject(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "ResourceObject"; } }

        protected override string KeyColumn { get { return "ResourceObjectId"; } }

        public int ResourceObjectId
        {
            get { return Key; }
        }

        public int PersNr
        {
            get { return Get<int>("PersNr"); }
            set { Set("PersNr", value); }
        }

        public ts_DataPersonal Person
        {
            // Loads the person on each read; setting null stores PersNr 0.
            get { return ts_DataPersonal.Load(Connection, PersNr); }
            set { PersNr = value == null ? 0 : value.PersNr; }
        }

        /// <summary>
        /// Only a number; no lookup of the resource is made here.
        /// </summary>
        public int ResourceId
        {
            get { return Get<int>("ResourceId"); }
            set { Set("ResourceId", value); }
        }

        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }

        /// <summary>
        /// Stored as a double, so the value is binary floating point, not an exact decimal.
        /// </summary>
        public double ResourceValue
        {
            get { return Get<double>("ResourceValue"); }
            set { Set("ResourceValue", value); }
        }

        public string Note
        {
            get { return Get<string>("Note"); }
            set { Set("Note", value); }
        }
    }
}
