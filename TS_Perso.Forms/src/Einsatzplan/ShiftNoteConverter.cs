/*
 * Supplies an absence note's fields to the document converter framework under the prefix
 * "shiftNote". Through DirectSubConverter it also adds the fields of the note's contract, by way
 * of a ContractConverter. Field names are matched ignoring case, and both lookups are static,
 * reading the note only when a field is asked for.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>The fields of an absence note for its templates: the application, period, type, state and days, and the contract's fields.</summary>
    public class ShiftNoteConverter : ConverterBase<ShiftNote>
    {
        public ShiftNoteConverter(ShiftNote data) : base(data)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "shiftNote"; }
        }

        /// <summary>
        /// Status: a first shift whose time account has the SICK formula gets the sick description
        /// of Status1; any other note, including one without a first shift, gets the leave
        /// description. Days uses at most two decimals in the current culture and drops trailing
        /// zeros, so 2.5 shows as 2.5 or 2,5 and 3.0 shows as 3.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldLookup =
            new IConverterField[]
            {
                new DynamicConverterField<ShiftNote>("ApplicationText", (data, sett) => data.ApplicationText ?? string.Empty),
                new DynamicConverterField<ShiftNote>("From", (data, sett) => data.Period.Start.ToShortDateString()),
                new DynamicConverterField<ShiftNote>("To", (data, sett) => data.Period.End.ToShortDateString()),
                new DynamicConverterField<ShiftNote>("Type", (data, sett) => data.Shift1 == null ? string.Empty : data.Shift1.Name),
                new DynamicConverterField<ShiftNote>("Status", (data, sett) => data.Shift1 != null && data.Shift1.TimeAccount != null && data.Shift1.TimeAccount.Formula == ts_DataZeitkonten.eFormula.SICK
                    ? ShiftNote.GetSickDescription(data.Status1) : ShiftNote.GetLeaveDescription(data.Status1)),
                new DynamicConverterField<ShiftNote>("Days", (data, sett) => data.CalculatableDays.ToString("0.##", CultureInfo.CurrentCulture)),
            }.ToDictionary(a => a.Name, a => a, StringComparer.OrdinalIgnoreCase);

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldLookup; }
        }

        /// <summary>
        /// A null note passes a null contract to ContractConverter instead of failing here.
        /// </summary>
        private static readonly List<Func<ShiftNote, IConverter>> DirectSubConverterLookUp =
            new List<Func<ShiftNote, IConverter>>
            {
                data => new ContractConverter(data == null ? null : data.Contract),
            };

        protected override List<Func<ShiftNote, IConverter>> DirectSubConverter
        {
            get { return DirectSubConverterLookUp; }
        }
    }
}
