/*
 * Turns RolesData items into text for document template fields named under the role. prefix. Its
 * own fields come from a static name-keyed table of lambdas. Names starting with production. are
 * delegated to a ProductionConverter for the role's piece and period, and a ContractRoleConverter
 * is built as a direct sub-converter for each item. The child converter role.periods is built on
 * demand from the current item's dates, grouping them into rehearsal-then-performance periods. The
 * lookup tables are static and shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Contract.DocumentBuilder;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Extensions;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.FieldConverter
{
	internal class RolesDataConverter : ConverterBase<RolesData>
	{
		private static readonly Dictionary<string, IConverterField> FieldsLookup =
			new List<IConverterField>
				{
					new DynamicConverterField<RolesData>("rehearsaldates", (data, s) => GetDatesString(data.RehearsalDates, s.Pattern)),
					new DynamicConverterField<RolesData>("firstrehearsaldate", (data, s) => GetDateString(s, data.RehearsalDates.FirstOrDefault())),
					new DynamicConverterField<RolesData>("performancedates", (data, s) => GetDatesString(data.PerformanceDates, s.Pattern)),
					new DynamicConverterField<RolesData>("production", (data, s) => data.Role.Role.Stueck.Originaltitel),
					new DynamicConverterField<RolesData>("cast", (data, s) => data.Role.Role.Rolle),
					new DynamicNumberConverterField<RolesData>("budgetsum", r => r.Role.Role.Stueck.Costs.Where(c => c.Cost.KostenArt == CostTyps.Gage).Sum(c => c.CostValue), "N2"),
					new DynamicListConverterField<RolesData, ts_DataPersContractDate, ContractDateConverter>("dates", data => data.Dates.Select(d => d.ContractDate), (data, dates) => new ContractDateConverter(dates.ToList()), (date, strings) => date.LookupId.EqualsAnyIC(strings)),
				}.ToDictionary(f => f.Name);

		private static readonly Dictionary<string, Func<RolesData, IConverter>> SubConverterLookup = new Dictionary<string, Func<RolesData, IConverter>>
			{
				{ "production.", rolesData => new ProductionConverter(rolesData.Role.Role.Stueck, rolesData.Role.Period)},
			};

		private static readonly Dictionary<string, string> SubconverterFieldNames = new Dictionary<string, string>();
		private static readonly List<Func<RolesData, IConverter>> DirectSubConverterList = new List<Func<RolesData, IConverter>>{ rolesData => new ContractRoleConverter(rolesData.Role) };

		private static string GetDateString(IConverterFieldSetting settings, ts_DataPersContractDateConfirmation date)
		{
			// A missing confirmation or one without a start date yields an empty string instead of
			// failing.
			if (date == null || date.ContractDate.Start == null)
				return string.Empty;

			// Without a pattern, "d" gives the current culture's short date.
			var pattern = string.IsNullOrEmpty(settings.Pattern) ? "d" : settings.Pattern;
			return date.ContractDate.Start.Value.ToString(pattern);
		}

		public RolesDataConverter(IList<RolesData> roles) : base(roles) { }

		public RolesDataConverter(RolesData roleData) : base(roleData) { }

		protected override List<Func<RolesData, IConverter>> DirectSubConverter { get { return DirectSubConverterList; } }

		public override string FieldNamePrefix { get { return "role."; } }

		private static string GetDatesString(IEnumerable<ts_DataPersContractDateConfirmation> dates, string pattern)
		{
			var innerPattern = string.IsNullOrEmpty(pattern) ? "d" : pattern;
			// Dates without a start are dropped; the rest are joined one per line with CRLF, in
			// list order.
			return dates
				.Where(date => date.ContractDate.Start.HasValue)
				.JoinToString("\r\n", date => date.ContractDate.Start.Value.ToString(innerPattern));
		}

		[Obsolete("Use GetFieldNamesAndDescriptions instead")]
		public override string[] GetFieldNames()
		{
			return GetFieldNamesAndDescriptions().Keys.ToArray();
		}

		public override IDictionary<string, string> GetFieldNamesAndDescriptions()
		{
			var result = new Dictionary<string, string>();
			result.AddRange(FieldsLookup.Values.Select(v => new KeyValuePair<string, string>(v.Name, v.Description)));
			result.AddRange(SubconverterFieldNames);
			return result;
		}

		public override Dictionary<string, IConverterField> Fields { get { return FieldsLookup; } }

		public override Dictionary<string, Func<RolesData, IConverter>> SubConverter { get { return SubConverterLookup; } }

		/// <summary>
		/// The key is matched case-insensitively, and the factory reads CurrentItem only when
		/// invoked, so it reflects the item current at that time.
		/// </summary>
		public override IDictionary<string, Func<IConverter>> GetChildConverter()
		{
			return new Dictionary<string, Func<IConverter>>(StringComparer.OrdinalIgnoreCase)
			{
				{
					"role.periods",
					() =>
					{
						var contractPeriods = GetContractPeriods();
						var contractPeriodConverter = new ContractPeriodConverter(contractPeriods);
						return contractPeriodConverter;
					}
				}
			};
		}

		private IList<ContractPeriod> GetContractPeriods()
		{
			if (CurrentItem.Dates == null)
			{
				return new List<ContractPeriod>();
			}

			// Sorting by start puts dates without a start first, as nullable ordering does.
			var sortedDates = CurrentItem.Dates.OrderBy(d => d.ContractDate.Start).ToList();
			var result = new List<ContractPeriod>();
			List<ts_DataPersContractDate> currentPeriodDates = null;
			var foundNonRehearsalDate = false;

			foreach (ts_DataPersContractDateConfirmation dateDateConfirm in sortedDates)
			{
				var date = dateDateConfirm.ContractDate;
				// A rehearsal after at least one non-rehearsal date closes the current period;
				// e.g. R1 R2 P1 R3 P2 gives periods [R1 R2 P1] and [R3 P2], and P1 R1 gives [P1]
				// and [R1].
				if (date.IsRehearsal)
				{
					if (foundNonRehearsalDate)
					{
						result.Add(new ContractPeriod(currentPeriodDates));
						foundNonRehearsalDate = false;
						currentPeriodDates = null;
					}
				}
				else
				{
					foundNonRehearsalDate = true;
				}
				if (currentPeriodDates == null)
				{
					currentPeriodDates = new List<ts_DataPersContractDate>();
				}
				currentPeriodDates.Add(date);
			}

			// Flushes the last open period; no dates at all yields an empty list.
			if (currentPeriodDates != null)
			{
				result.Add(new ContractPeriod(currentPeriodDates));
			}

			return result;
		}
	}
}
