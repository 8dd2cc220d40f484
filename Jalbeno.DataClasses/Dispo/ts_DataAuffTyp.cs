/*
 * Holds one activity type read from AuffTyp through SelectSql. Every property setter is private
 * and only the record constructor sets them, so the row is read-only here. Value returns AuffTNr
 * as the key, and the category and base category are turned into Category and IsRehearsal.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table AuffTyp: an activity type with its category and base category.</summary>
    [DataClass("Activity types")]
    public partial class ts_DataAuffTyp : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.AuffTNr, t.Name, t.PrintName, t.CategoryID, t.BaseCategory, t.IsPublic, t.IsCountDownTyp, t.LastModified, t.UserModified FROM AuffTyp t";

        internal ts_DataAuffTyp(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // Indices 0 to 6 follow the column order of SelectSql, which must change along with
            // them.
            AuffTNr = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            PrintName = Field<string>(record, 2);
            CategoryID = Field<int>(record, 3);
            BaseCategory = Field<ts_DataAuffTyp_C.ts_BaseCategorys>(record, 4);
            IsPublic = Field<bool>(record, 5);
            IsCountDownTyp = Field<bool>(record, 6);
        }

        public override int Value
        {
            get { return AuffTNr; }
        }

        [Berichtsausgabe("Activity type no.")]
        public int AuffTNr { get; private set; }

        [Berichtsausgabe("Activity type")]
        public string Name { get; private set; }

        [Berichtsausgabe("Print name")]
        public string PrintName { get; private set; }

        public int CategoryID { get; private set; }

        /// <summary>The base category the filters of activities select by.</summary>
        internal ts_DataAuffTyp_C.ts_BaseCategorys BaseCategory { get; private set; }

        public bool IsPublic { get; private set; }

        /// <summary>Whether the type's activities are rehearsals.</summary>
        public bool IsRehearsal
        {
            // True when either rehearsal flag is set: a base category of Stueck (Vorstellung |
            // Probe | Proben) gives true, while Vorstellung alone gives false.
            get { return (BaseCategory & (ts_DataAuffTyp_C.ts_BaseCategorys.Probe | ts_DataAuffTyp_C.ts_BaseCategorys.Proben)) != 0; }
        }

        public ts_Category Category
        {
            // A plain cast with no range check, so an unknown CategoryID yields an enum value with
            // no name.
            get { return (ts_Category)CategoryID; }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
