/*
 * Describes a person's instrument as a resource object. It adds the instrument flags to the base
 * class and exposes the instrument through the cached instrument list. The columns of this
 * subclass decide which values SelectSql reads and Save writes, so every entry of s_columns must
 * be a column of ResourceObject.
 */
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>An instrument a person owns: who estimated its value, whether it is private, fit for open air and guest performances, losing value and insured.</summary>
    public class ts_DataInstrumentResourceObject : ts_DataResourceObject
    {
        /// <summary>
        /// PersNr, ResourceId, Name, ResourceValue and Note have no property in this class.
        /// ResourceId is read and written as a member of the base class, which Resource depends on.
        /// </summary>
        private static readonly string[] s_columns = { "PersNr", "ResourceId", "Name", "ValueEstimatedBy", "ResourceValue", "IsPrivate", "IsForOpenAirTheater", "IsGuestPerformanceCapable", "HasDecreaseInValue", "IsAssured", "Note" };
        /// <summary>
        /// Select builds the query from the ResourceObject table, its key ResourceObjectId and the
        /// columns above.
        /// </summary>
        internal static readonly string SelectSql = Select("ResourceObject", "ResourceObjectId", s_columns);

        internal ts_DataInstrumentResourceObject(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataInstrumentResourceObject(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        /// <summary>
        /// This override replaces the base column list, so values outside s_columns are not read or
        /// written for this subclass.
        /// </summary>
        protected override string[] Columns { get { return s_columns; } }

        public ts_DataInstrumentResource Resource
        {
            // Looks up the instrument in the cached list loaded for ts_BasicData.Instruments and
            // matches it on ResourceId. It returns null when the id is 0 or has no match.
            get { return ts_evt.BasicCache.GetData_C<ts_DataInstrumentResource_C>(ts_BasicData.Instruments).FirstOrDefault(r => r.ResourceId == ResourceId); }
            // Stores only the id, and stores 0 for null. The getter then finds the instrument
            // again from the cache.
            set { ResourceId = value == null ? 0 : value.ResourceId; }
        }

        public string ValueEstimatedBy
        {
            get { return Get<string>("ValueEstimatedBy"); }
            set { Set("ValueEstimatedBy", value); }
        }

        /// <summary>
        /// IsPrivate and the flags below are non-nullable bools, read and written under the column
        /// names of s_columns.
        /// </summary>
        public bool IsPrivate
        {
            get { return Get<bool>("IsPrivate"); }
            set { Set("IsPrivate", value); }
        }

        public bool IsForOpenAirTheater
        {
            get { return Get<bool>("IsForOpenAirTheater"); }
            set { Set("IsForOpenAirTheater", value); }
        }

        public bool IsGuestPerformanceCapable
        {
            get { return Get<bool>("IsGuestPerformanceCapable"); }
            set { Set("IsGuestPerformanceCapable", value); }
        }

        public bool HasDecreaseInValue
        {
            get { return Get<bool>("HasDecreaseInValue"); }
            set { Set("HasDecreaseInValue", value); }
        }

        public bool IsAssured
        {
            get { return Get<bool>("IsAssured"); }
            set { Set("IsAssured", value); }
        }
    }
}
