using System;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Jalbeno.DataClasses
{
    /// <summary>
    /// The base of the entity classes that are written back: a row of <see cref="Table"/> under the key
    /// <see cref="KeyColumn"/> (0 while it is new, given by the database on the first save) whose
    /// <see cref="Columns"/> take the <see cref="GetValues"/>; LastModified and UserModified are written with
    /// them. The row is changed (IsDirty) when its values differ from those it was read or saved with.
    /// </summary>
    public abstract partial class ts_DataEditable : ts_DataClass, IDataClass
    {
        private object[] m_savedValues;
        private bool m_forcedDirty;

        protected ts_DataEditable(TsDBA connection)
            : base(connection)
        {
        }

        protected ts_DataEditable(TsDBA connection, IDataRecord record)
            : base(connection, record)
        {
        }

        protected abstract string Table { get; }

        protected abstract string KeyColumn { get; }

        protected abstract string[] Columns { get; }

        /// <summary>The values of the <see cref="Columns"/>, in their order.</summary>
        protected abstract object[] GetValues();

        /// <summary>The primary key; 0 while the row is new.</summary>
        protected abstract int Key { get; set; }

        public override int Value
        {
            get { return Key; }
        }

        public bool IsNew
        {
            get { return Key == 0; }
        }

        /// <summary>Set true, the row counts as changed until it is saved; set false, its values count as stored (a new row's too).</summary>
        public virtual bool IsDirty
        {
            get { return m_forcedDirty || m_savedValues == null || !m_savedValues.SequenceEqual(GetValues()); }
            set
            {
                m_forcedDirty = value;
                if (!value)
                    MarkSaved();
            }
        }

        /// <summary>Remembers the values as stored; called by the subclass after it read the row.</summary>
        protected void MarkSaved()
        {
            m_savedValues = GetValues();
            m_forcedDirty = false;
        }

        public override bool Save(out string message)
        {
            message = string.Empty;
            try
            {
                Touch();
                string[] columns = Columns.Concat(new[] { "LastModified", "UserModified" }).ToArray();
                object[] values = GetValues().Concat(new object[] { LastModified, UserModified.UserName }).ToArray();
                // a new row leaves its unset (null) columns to the defaults its table declares, and a column
                // still null since the row was saved keeps what the table holds
                int[] set = Enumerable.Range(0, columns.Length)
                    .Where(i => values[i] != null || !IsNew && (m_savedValues == null || i >= m_savedValues.Length || m_savedValues[i] != null)).ToArray();
                if (IsNew)
                {
                    Key = Connection.Insert(Table, KeyColumn, set.Select(i => columns[i]).ToArray(), set.Select(i => values[i]).ToArray());
                }
                else
                {
                    Connection.Update(Table, KeyColumn, Key, set.Select(i => columns[i]).ToArray(), set.Select(i => values[i]).ToArray());
                }
                MarkSaved();
                return true;
            }
            catch (DbException exception)
            {
                message = exception.Message;
                return false;
            }
        }

        public override bool Delete()
        {
            if (IsNew)
                return false;
            return Connection.Delete(Table, KeyColumn, Key);
        }
    }
}
