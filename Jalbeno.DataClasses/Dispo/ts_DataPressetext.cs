/*
 * Maps one press text row onto read-only properties by column position. The key is the activity
 * number AuffNr, so each instance stands for the text of one activity. Only AuffNr, Originaltitel,
 * Komponist and L10 to L30 carry a Berichtsausgabe label.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table Pressetext: the press text of an activity.</summary>
    [DataClass("Press texts")]
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataPressetext")]
    public class ts_DataPressetext : ts_DataClass
    {
        /// <summary>
        /// The thirteen columns the constructor reads come first, in this order. LastModified and
        /// UserModified, at positions 13 and 14, are not read there.
        /// </summary>
        internal const string SelectSql = "SELECT t.AuffNr, t.NotInPress, t.Originaltitel, t.Komponist, t.L10, t.L20, t.L30, t.L40, t.L50, t.L60, t.L70, t.PublicStartTime, t.PublicEndTime, t.LastModified, t.UserModified FROM Pressetext t";

        internal ts_DataPressetext(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // Each index matches a position in SelectSql. Inserting a column before L70 shifts
            // every later index, including the two bool flags at 11 and 12.
            AuffNr = Field<int>(record, 0);
            NotInPress = Field<bool>(record, 1);
            Originaltitel = Field<string>(record, 2);
            Komponist = Field<string>(record, 3);
            L10 = Field<string>(record, 4);
            L20 = Field<string>(record, 5);
            L30 = Field<string>(record, 6);
            L40 = Field<string>(record, 7);
            L50 = Field<string>(record, 8);
            L60 = Field<string>(record, 9);
            L70 = Field<string>(record, 10);
            // PublicStartTime and PublicEndTime are read as bools, not as times.
            PublicStartTime = Field<bool>(record, 11);
            PublicEndTime = Field<bool>(record, 12);
        }

        public override int Value
        {
            get { return AuffNr; }
        }

        [Berichtsausgabe("Activity no.")]
        public int AuffNr { get; private set; }

        public bool NotInPress { get; private set; }

        [Berichtsausgabe("Title")]
        public string Originaltitel { get; private set; }

        [Berichtsausgabe("Writer")]
        public string Komponist { get; private set; }

        [Berichtsausgabe("Text 1")]
        public string L10 { get; private set; }

        [Berichtsausgabe("Text 2")]
        public string L20 { get; private set; }

        [Berichtsausgabe("Text 3")]
        public string L30 { get; private set; }

        public string L40 { get; private set; }

        public string L50 { get; private set; }

        public string L60 { get; private set; }

        public string L70 { get; private set; }

        public bool PublicStartTime { get; private set; }

        public bool PublicEndTime { get; private set; }
    }
}
