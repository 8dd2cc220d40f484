/*
 * Exposes an order traveler's note as the TravelNote field under the prefix "Traveler.". It also
 * hands the traveler's person to a ContactConverter as a sub-converter, working over either a list
 * of travelers or a single one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Order
{
	public class TravelerConverter : ConverterBase<ts_DataOrderTraveler>
	{
		/// <summary>
		/// The list may be null.
		/// </summary>
		public TravelerConverter([CanBeNull] IList<ts_DataOrderTraveler> data)
			: base(data)
		{
		}

		public TravelerConverter(ts_DataOrderTraveler data)
			: base(data)
		{
		}

		public override string FieldNamePrefix
		{
			get { return "Traveler."; }
		}

		#region Lookups

		/// <summary>
		/// One shared lookup, matched ignoring case, serves all instances.
		/// </summary>
		private static readonly Dictionary<string, IConverterField> FieldsLookup = new IConverterField[]
			{
				new DynamicConverterField<ts_DataOrderTraveler>("TravelNote",
				                                                Properties.Resources.TravelerConverter_TravelNote_Description,
				                                                (data, sett, dict) => data.Note)
			}
			.ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);

		public override Dictionary<string, IConverterField> Fields
		{
			get { return FieldsLookup; }
		}

		/// <summary>
		/// The sub-converter is chosen by case. A null traveler record gets a ContactConverter over
		/// a null person. A record without a Traveler gets an EmptyConverter. Otherwise the
		/// ContactConverter wraps data.Traveler.
		/// </summary>
		private static readonly List<Func<ts_DataOrderTraveler, IConverter>> DirectSubConverterLookup =
			new List<Func<ts_DataOrderTraveler, IConverter>>
				{
					data =>
					data == null
						? new ContactConverter((ts_DataPersonal) null)
						: (data.Traveler == null ? (IConverter) new EmptyConverter() : new ContactConverter(data.Traveler))
				};

		protected override List<Func<ts_DataOrderTraveler, IConverter>> DirectSubConverter
		{
			get { return DirectSubConverterLookup; }
		}

		#endregion
	}
}
