/*
 * Exposes a travel expense position's date, start, end, travel type and transport mode as named
 * fields under the prefix "TravelPosition.".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Order
{
	public class TravelPositionConverter : ConverterBase<TravelExpensePositionSettings>
	{
		public TravelPositionConverter(TravelExpensePositionSettings data)
			: base(data)
		{
		}

		public override string FieldNamePrefix
		{
			get { return "TravelPosition."; }
		}

		#region Lookups

		/// <summary>
		/// This lookup is built once and shared by all instances. Names are matched ignoring case,
		/// so two fields differing only in case would make ToDictionary throw when the type
		/// initializes. The three dates are given the format "d", and TravelType is read through
		/// the enum field type.
		/// </summary>
		private static readonly Dictionary<string, IConverterField> FieldsLookup = new IConverterField[]
			{
				new DynamicDateTimeConverterField<TravelExpensePositionSettings>("Date", string.Empty, data=>data.Date, "d"),
				new DynamicDateTimeConverterField<TravelExpensePositionSettings>("Start", string.Empty, data=>data.Start, "d"),
				new DynamicDateTimeConverterField<TravelExpensePositionSettings>("End", string.Empty, data=>data.End, "d"),
				new DynamicEnumConverterField<TravelExpensePositionSettings>("TravelType", string.Empty, data => data.PositionType),
				new DynamicConverterField<TravelExpensePositionSettings>("TransportMode", string.Empty, (data, sett, dict) => data.TransportMode),
			}
			.ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);

		public override Dictionary<string, IConverterField> Fields
		{
			get { return FieldsLookup; }
		}
		#endregion
	}
}
