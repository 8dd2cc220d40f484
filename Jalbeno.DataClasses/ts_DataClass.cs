using System;
using System.Data;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses
{
    /// <summary>
    /// The base of the entity classes: one row of a table, read by the entity's SelectSql whose last two
    /// columns are LastModified and UserModified (the user who changed the row last).
    /// </summary>
    public abstract partial class ts_DataClass
    {
        protected ts_DataClass(TsDBA connection)
        {
            Connection = connection;
        }

        protected ts_DataClass(TsDBA connection, IDataRecord record)
        {
            Connection = connection;
            LastModified = Field<DateTime>(record, record.FieldCount - 2);
            string userName = Field<string>(record, record.FieldCount - 1);
            UserModified = string.IsNullOrEmpty(userName) ? null : new ts_DataUser(userName);
        }

        internal TsDBA Connection { get; private set; }

        /// <summary>The primary key of the row.</summary>
        public abstract int Value { get; }

        public DateTime LastModified { get; protected set; }

        /// <summary>Set once the row has been deleted from its table.</summary>
        public bool IsDeleted { get; protected set; }

        public ts_DataUser UserModified { get; protected set; }

        /// <summary>The time of the last change, null when the row holds none.</summary>
        public DateTime? LastModifiedValue
        {
            get { return LastModified == default(DateTime) ? (DateTime?)null : LastModified; }
        }

        public string UserNameModified
        {
            get { return UserModified == null ? string.Empty : UserModified.UserName; }
        }

        /// <summary>
        /// Rows are equal when they are of one class and have the same primary key, so that rows loaded
        /// by different queries match (an unsaved row, key 0, only equals itself).
        /// </summary>
        public override bool Equals(object obj)
        {
            ts_DataClass other = obj as ts_DataClass;
            if (other == null || other.GetType() != GetType())
            {
                return false;
            }
            return Value == 0 ? ReferenceEquals(this, other) : Value == other.Value;
        }

        public override int GetHashCode()
        {
            return Value == 0 ? System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this) : GetType().GetHashCode() ^ Value;
        }

        /// <summary>
        /// Reads a column: NULL gives the default (an empty string for text); numbers, flags and enums
        /// are converted from what the provider returns.
        /// </summary>
        internal static T Field<T>(IDataRecord record, int index)
        {
            object value = record.GetValue(index);
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (value == null || value == DBNull.Value)
            {
                return typeof(T) == typeof(string) ? (T)(object)string.Empty : default(T);
            }
            if (type.IsEnum)
            {
                return (T)Enum.ToObject(type, Convert.ToInt64(value));
            }
            return (T)Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>The first moment after the day of a period's end (for "Datum &lt; ..." so that any time on the last day counts).</summary>
        internal static DateTime DayAfter(DateTime end)
        {
            return end.Date >= DateTime.MaxValue.Date ? DateTime.MaxValue : end.Date.AddDays(1);
        }

        /// <summary>Stamps the row as changed now by the session's user (for INSERT/UPDATE statements).</summary>
        protected void Touch()
        {
            LastModified = DateTime.Now;
            UserModified = new ts_DataUser(Connection.UserName);
        }
    }
}
