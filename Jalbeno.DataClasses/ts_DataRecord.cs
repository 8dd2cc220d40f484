using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace Jalbeno.DataClasses
{
    /// <summary>
    /// An editable row whose column values are kept by column name: the subclass names its table, key and
    /// columns and reads and writes its properties through <see cref="Get{T}"/> and <see cref="Set"/>.
    /// Rows are read by <see cref="Select"/> (the key, the columns, LastModified, UserModified).
    /// </summary>
    public abstract class ts_DataRecord : ts_DataEditable
    {
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private int m_key;

        protected ts_DataRecord(TsDBA connection)
            : base(connection)
        {
        }

        /// <summary>Reads a row given by <see cref="Select"/> of the same columns.</summary>
        protected ts_DataRecord(TsDBA connection, IDataRecord record)
            : base(connection, record)
        {
            m_key = Field<int>(record, 0);
            string[] columns = Columns;
            for (int i = 0; i < columns.Length; i++)
            {
                object value = record.GetValue(i + 1);
                m_values[columns[i]] = value == DBNull.Value ? null : value;
            }
            MarkSaved();
        }

        /// <summary>"SELECT t.key, t.columns..., t.LastModified, t.UserModified FROM table t".</summary>
        protected static string Select(string table, string keyColumn, params string[] columns)
        {
            return "SELECT t." + keyColumn + string.Concat(columns.Select(c => ", t." + c)) + ", t.LastModified, t.UserModified FROM " + table + " t";
        }

        protected override int Key
        {
            get { return m_key; }
            set { m_key = value; }
        }

        /// <summary>The value of the column: NULL gives the default (an empty string for text).</summary>
        protected T Get<T>(string column)
        {
            object value;
            m_values.TryGetValue(column, out value);
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (value == null)
                return typeof(T) == typeof(string) ? (T)(object)string.Empty : default(T);
            if (type.IsEnum)
                return (T)Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            if (type.IsInstanceOfType(value))
                return (T)value;
            return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>Sets the column; enums are kept as numbers.</summary>
        protected void Set(string column, object value)
        {
            if (value is Enum)
                value = Convert.ToInt32(value, CultureInfo.InvariantCulture);
            object old;
            if (value != null && m_values.TryGetValue(column, out old) && old != null && old.GetType() != value.GetType() && value is IConvertible)
                value = Convert.ChangeType(value, old.GetType(), CultureInfo.InvariantCulture);
            m_values[column] = value;
        }

        protected override object[] GetValues()
        {
            return Columns.Select(c =>
            {
                object value;
                m_values.TryGetValue(c, out value);
                return value;
            }).ToArray();
        }

        protected override void SetValues(object[] values)
        {
            string[] columns = Columns;
            for (int i = 0; i < columns.Length; i++)
                m_values[columns[i]] = values[i];
        }
    }
}
