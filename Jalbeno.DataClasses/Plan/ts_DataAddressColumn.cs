/*
 * Maps one AddressPlanCol row onto typed properties, which read and write by column name through
 * the base record; the base record uses Table, KeyColumn and Columns for its SQL. The owning plan
 * is held as an object and mirrored into AddressPlanId, and the parts the column shows load
 * lazily. Save stores the column first and then stamps each loaded part with the column's key and
 * its list position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>One row of the table AddressPlanCol: a column of an address list: its caption, width and font size and what it shows (ts_DataAddressDisplay).</summary>
    public class ts_DataAddressColumn : ts_DataRecord
    {
        /// <summary>
        /// Get and Set use these names, and SelectSql is built from the same list, so a name here
        /// must match a property's column name.
        /// </summary>
        private static readonly string[] s_columns = { "AddressPlanId", "Sort", "ColumnCaption", "Width", "FontSize" };
        internal static readonly string SelectSql = Select("AddressPlanCol", "AddressPlanColId", s_columns);

        internal ts_DataAddressColumn(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataAddressColumn(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "AddressPlanCol"; } }

        protected override string KeyColumn { get { return "AddressPlanColId"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int AddressPlanId
        {
            get { return Get<int>("AddressPlanId"); }
            set { Set("AddressPlanId", value); }
        }

        public int Sort
        {
            get { return Get<int>("Sort"); }
            set { Set("Sort", value); }
        }

        public string ColumnCaption
        {
            get { return Get<string>("ColumnCaption"); }
            set { Set("ColumnCaption", value); }
        }

        public double Width
        {
            get { return Get<double>("Width"); }
            set { Set("Width", value); }
        }

        public float FontSize
        {
            get { return Get<float>("FontSize"); }
            set { Set("FontSize", value); }
        }

        /// <summary>The address list the column belongs to.</summary>
        public ts_DataAddressPlan AddressPlan
        {
            get { return m_addressPlan; }
            set
            {
                m_addressPlan = value;
                // A null plan clears the id to 0. The getter returns only an object assigned here,
                // never one loaded with the row.
                AddressPlanId = value == null ? 0 : value.AddressPlanId;
            }
        }

        private ts_DataAddressPlan m_addressPlan;
        private ts_DataAddressDisplay_C m_content;

        /// <summary>What the column shows, in its order.</summary>
        public ts_DataAddressDisplay_C Content
        {
            // A new column has no key yet, so -1 is passed instead of Value; the list is built
            // once and kept.
            get { return m_content ?? (m_content = new ts_DataAddressDisplay_C(Connection, IsNew ? -1 : Value)); }
        }

        /// <summary>Saves the column; its parts (not saved here) then belong to it, in their order.</summary>
        public override bool Save(out string message)
        {
            bool saved = base.Save(out message);
            if (saved && m_content != null)
            {
                // Runs only after a successful save, when Value is the column's key. For parts [a,
                // b, c], Sort becomes 0, 1 and 2 and each gets that key, but the parts still have
                // to be saved on their own.
                for (int i = 0; i < m_content.Count; i++)
                {
                    m_content[i].AddressPlanColId = Value;
                    m_content[i].Sort = i;
                }
            }
            return saved;
        }
    }
}
