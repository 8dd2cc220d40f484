using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>One row of the table AddressDisplay: a part of a column of an address list: the field it shows (ContentPath) in its pattern, within a text ("[value]" stands for the value), in a font.</summary>
    public class ts_DataAddressDisplay : ts_DataRecord, IConverterFieldSetting
    {
        private static readonly string[] s_columns = { "AddressPlanColId", "Sort", "Composite", "ContentPath", "Pattern", "FontFamily", "FontSize" };
        internal static readonly string SelectSql = Select("AddressDisplay", "AddressDisplayId", s_columns);

        internal ts_DataAddressDisplay(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataAddressDisplay(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "AddressDisplay"; } }

        protected override string KeyColumn { get { return "AddressDisplayId"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int AddressPlanColId
        {
            get { return Get<int>("AddressPlanColId"); }
            set { Set("AddressPlanColId", value); }
        }

        public int Sort
        {
            get { return Get<int>("Sort"); }
            set { Set("Sort", value); }
        }

        /// <summary>The text shown; "[value]" stands for the value of the field.</summary>
        public string Composite
        {
            get { return Get<string>("Composite"); }
            set { Set("Composite", value); }
        }

        /// <summary>The text shown (the Composite); "[value]" stands for the value of the field.</summary>
        public string Characters
        {
            get { return Composite; }
            set { Composite = value; }
        }

        /// <summary>The field shown.</summary>
        public string ContentPath
        {
            get { return Get<string>("ContentPath"); }
            set { Set("ContentPath", value); }
        }

        /// <summary>The format of the value; empty for the field's own.</summary>
        public string Pattern
        {
            get { return Get<string>("Pattern"); }
            set { Set("Pattern", value); }
        }

        internal string FontFamily
        {
            get { return Get<string>("FontFamily"); }
            set { Set("FontFamily", value); }
        }

        public short FontSize
        {
            get { return Get<short>("FontSize"); }
            set { Set("FontSize", value); }
        }

        /// <summary>The settings handed to the field: the part itself (its pattern).</summary>
        public object ConverterSettings
        {
            get { return this; }
            // The settings of the field's kind (as the settings serializer writes them).
            set { ((IConverterFieldSetting)this).Settings = value; }
        }

        /// <summary>The column the part belongs to.</summary>
        public ts_DataAddressColumn AddressColumn
        {
            get { return m_addressColumn; }
            set
            {
                m_addressColumn = value;
                AddressPlanColId = value == null ? 0 : value.Value;
            }
        }

        private ts_DataAddressColumn m_addressColumn;

        /// <summary>Further settings of the field; none are kept.</summary>
        object IConverterFieldSetting.Settings { get; set; }

        /// <summary>The layout of the part: its font.</summary>
        public PlanLayoutSettings Settings
        {
            get { return new PlanLayoutSettings { FontInfo = new FontInfo { FontFamily = FontFamily, Size = FontSize > 0 ? FontSize.ToString(System.Globalization.CultureInfo.InvariantCulture) : null } }; }
        }
    }
}
