/*
 * Supplies the fields of the changes document to the document converter framework. The outer
 * converter serves the department and period fields from s_fields under the prefix
 * "rostercompare.". GetChildConverter offers the table "changes", built on demand from the current
 * item's Changes list; ChangeConverter serves the fields of its rows under the prefix "change.".
 * Field names are matched ignoring case, so "Department" finds the same field as "department".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>
    /// The fields of the changes document: department and period, and the table "changes" with a row per
    /// changed day (person, date, the target plan's and the roster's shifts).
    /// </summary>
    public class RosterEntryCompareDocumentConverter : ConverterBase<RosterEntryCompareDocumentConverterData>
    {
        /// <summary>
        /// Built once and shared by all instances. Each field reads the data object only when it is
        /// asked for, so the dictionary holds no state of its own.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> s_fields = new IConverterField[]
        {
            new DynamicConverterField<RosterEntryCompareDocumentConverterData>("department", (d, s) => d.Department.Name),
            new DynamicConverterField<RosterEntryCompareDocumentConverterData>("from", (d, s) => d.Period.Start.ToShortDateString()),
            new DynamicConverterField<RosterEntryCompareDocumentConverterData>("to", (d, s) => d.Period.End.ToShortDateString()),
        }.ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);

        public RosterEntryCompareDocumentConverter(RosterEntryCompareDocumentConverterData data) : base(data)
        {
        }

        public override string FieldNamePrefix { get { return "rostercompare."; } }

        public override Dictionary<string, IConverterField> Fields { get { return s_fields; } }

        public override IDictionary<string, Func<IConverter>> GetChildConverter()
        {
            // The factory runs only when the table is requested, so it takes the CurrentItem of
            // that moment rather than the one current when the dictionary was built.
            return new Dictionary<string, Func<IConverter>> { { "changes", () => new ChangeConverter(CurrentItem.Changes) } };
        }

        /// <summary>The rows of the table "changes".</summary>
        private class ChangeConverter : ConverterBase<RosterEntryCompareConverterData>
        {
            /// <summary>
            /// The target and roster fields both go through GetShiftsText, so the two columns show
            /// their shifts in the same text form.
            /// </summary>
            private static readonly Dictionary<string, IConverterField> s_rowFields = new IConverterField[]
            {
                new DynamicConverterField<RosterEntryCompareConverterData>("person", (c, s) => c.Contract.PersonName),
                new DynamicConverterField<RosterEntryCompareConverterData>("date", (c, s) => c.Date.ToShortDateString()),
                new DynamicConverterField<RosterEntryCompareConverterData>("target", (c, s) => RosterEntryCompareConverterData.GetShiftsText(c.TargetEntry)),
                new DynamicConverterField<RosterEntryCompareConverterData>("roster", (c, s) => RosterEntryCompareConverterData.GetShiftsText(c.RosterEntry)),
            }.ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);

            public ChangeConverter(IList<RosterEntryCompareConverterData> rows) : base(rows)
            {
            }

            public override string FieldNamePrefix { get { return "change."; } }

            public override Dictionary<string, IConverterField> Fields { get { return s_rowFields; } }
        }
    }
}
