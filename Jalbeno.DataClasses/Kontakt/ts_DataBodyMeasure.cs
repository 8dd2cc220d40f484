using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses
{
    /// <summary>One row of the table BodyMeasure: a body measure taken of persons (height, chest, ...), for a gender (none: all) and modules, with its place in the lists of either gender.</summary>
    public class ts_DataBodyMeasure : ts_DataRecord
    {
        private static readonly string[] s_columns = { "Name", "Description", "GenderFilter", "Module", "SortMale", "SortFemale" };
        internal static readonly string SelectSql = Select("BodyMeasure", "BodyMeasureId", s_columns);

        internal ts_DataBodyMeasure(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataBodyMeasure(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "BodyMeasure"; } }

        protected override string KeyColumn { get { return "BodyMeasureId"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int BodyMeasureId
        {
            get { return Key; }
        }

        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }

        public string Description
        {
            get { return Get<string>("Description"); }
            set { Set("Description", value); }
        }

        /// <summary>The gender the measure is taken of; -1: all.</summary>
        public tsGender GenderFilter
        {
            get { return Get<tsGender>("GenderFilter"); }
            set { Set("GenderFilter", value); }
        }

        /// <summary>The modules (flags) the measure is used in.</summary>
        public ts_Module Module
        {
            get { return Get<ts_Module>("Module"); }
            set { Set("Module", value); }
        }

        public int SortMale
        {
            get { return Get<int>("SortMale"); }
            set { Set("SortMale", value); }
        }

        public int SortFemale
        {
            get { return Get<int>("SortFemale"); }
            set { Set("SortFemale", value); }
        }

        public enum tsGender
        {
            Female = 0,
            Male = 1
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
