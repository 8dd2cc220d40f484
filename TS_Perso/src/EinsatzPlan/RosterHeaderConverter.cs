/*
 * Supplies template fields for a roster header. A static lookup, matched without regard to case,
 * maps four field names to functions: a department note, two production department notes, and a
 * qualification summary taken from RosterHeaderConverterData. One sub-converter exposes the data's
 * activity through ActivityConverter. GetQualifications writes one line for each group position
 * among the work area groups linked to the department, and joins the text of each group in that
 * line with "/".
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Jalbeno.Core;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Core.InversionOfControl;

using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Interfaces;
using Jalbeno.DataClasses.Perso;

using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Annotations;

using CanBeNullAttribute = Jalbeno.Framework.Annotations.CanBeNullAttribute;

namespace Jalbeno.Perso.EinsatzPlan
{
	public class RosterHeaderConverter : ConverterBase<RosterHeaderConverterData>
	{
		public RosterHeaderConverter(RosterHeaderConverterData data) : base(data)
		{
		}

		public RosterHeaderConverter([NotNull] IList<RosterHeaderConverterData> data) : base(data)
		{
		}

		public RosterHeaderConverter(IEnumerable<RosterHeaderConverterData> data) : base(data)
		{
		}

		/// <summary>
		/// Das Praefix wird vor dem Feldnamen geschrieben, um ihn von der Name evtl. in anderen E-Mail Templates zu
		/// unterscheiden.
		/// </summary>
		public override string FieldNamePrefix
		{
			get { return "rosterHeaderInformation"; }
		}

		/// <summary>
		/// The dictionary is shared by all instances, and ToDictionary throws ArgumentException if
		/// two names differ only in case. Both production note fields call
		/// DepartmentProductionNote1; the note2 flag selects Note or Note2.
		/// </summary>
		private static readonly Dictionary<string, IConverterField> FieldLookup =
			new IConverterField[]
			{
				new DynamicConverterField<RosterHeaderConverterData>("DepartmentNote",
					(data, sett) => data == null || data.ActivityDepartmentInformation == null ? string.Empty : data.ActivityDepartmentInformation.Note),
				new DynamicConverterField<RosterHeaderConverterData>("DepartmentProductionNote1",
					(data, sett) => DepartmentProductionNote1(data, sett, false)),
				new DynamicConverterField<RosterHeaderConverterData>("DepartmentProductionNote2",
					(data, sett) => DepartmentProductionNote1(data, sett, true)),
				new DynamicConverterField<RosterHeaderConverterData>("Qualifications", GetQualifications),
			}.ToDictionary(a => a.Name, a => a, StringComparer.OrdinalIgnoreCase);

		public override Dictionary<string, IConverterField> Fields
		{
			get { return FieldLookup; }
		}

		/// <summary>
		/// Null data still yields an ActivityConverter; the null cast selects the ts_DataAuff
		/// constructor overload.
		/// </summary>
		private static readonly List<Func<RosterHeaderConverterData, IConverter>> DirectSubConverterLookUp =
			new List<Func<RosterHeaderConverterData, IConverter>>
			{
				data => data == null ? new ActivityConverter((ts_DataAuff)null) : new ActivityConverter(data.Activity),
			};

		protected override List<Func<RosterHeaderConverterData, IConverter>> DirectSubConverter
		{
			get { return DirectSubConverterLookUp; }
		}

		/// <summary>
		/// With the pattern "onlyPerformance", an activity whose type is not a performance yields
		/// an empty text. The service is resolved on every call, and a null result also gives an
		/// empty text.
		/// </summary>
		private static string DepartmentProductionNote1(RosterHeaderConverterData data, IConverterFieldSetting settings, bool note2)
		{
			if (settings.Pattern.EqualsIC("onlyPerformance") && data.Activity.AuffTyp.IsPerformance == false)
			{
				return string.Empty;
			}

			IProductionDepartmentInformation information = Dependency.Resolve<IProductionDepartmentInformationService>()
				.GetProductionDepartmentData(data.Activity.Stueck, data.Department);

			if (note2)
			{
				return information != null ? information.Note2 : string.Empty;
			}

			return information != null ? information.Note : string.Empty;
		}

		public static string GetQualifications(RosterHeaderConverterData data, IConverterFieldSetting settings)
		{
			// Keeps the groups that have at least one work area whose DienstplanArten equals the
			// data's department.
			var validGroups = ts_evt.BasicCache.GetData_C<ts_DataABGruppe_C>(ts_BasicData.ABGruppe).Where(
				g => g.Arbeitsbereiche.Any(wa => (wa.DienstplanArten == data.Department)));

			// Each grouping is one header line, keyed by GroupPos, in the order that positions
			// first appear.
			IEnumerable<IGrouping<int, ts_DataABGruppe>> rows = validGroups.GroupBy(g => g.GroupPos);

			// With no task information the result is empty even when groups exist, and the
			// deferred group query never runs.
			if (data.TaskInformations.Any() == false)
			{
				return string.Empty;
			}

			string result = string.Empty;

			// Tasks without a work area group are dropped, and the rest are bucketed by their
			// group object.
			Dictionary<ts_DataABGruppe, List<ITaskInformation>> dataLookup = data.TaskInformations
				.Where(task => task.WorkAreaGroup != null).GroupBy(task => task.WorkAreaGroup).ToDictionary(t => t.Key, t => t.ToList());

			foreach (IGrouping<int, ts_DataABGruppe> row in rows)
			{
				string rowText = GetRowText(dataLookup, row);
				result += rowText + Environment.NewLine;
			}

			// TrimEnd removes every trailing newline character, so empty lines at the end also
			// disappear, not just the final line break.
			result = result.TrimEnd(Environment.NewLine.ToCharArray());

			return result;
		}

		/// <summary>
		/// A group with no entry in the lookup gets a null list, which GetGroupText turns into "-".
		/// </summary>
		private static string GetRowText(IDictionary<ts_DataABGruppe, List<ITaskInformation>> data, IEnumerable<ts_DataABGruppe> groups)
		{
			string result = string.Empty;

			foreach (ts_DataABGruppe group in groups)
			{
				List<ITaskInformation> taskInformationList = data.GetOrDefault(group);
				string entryText = GetGroupText(taskInformationList);
				result = result.Add(entryText, "/");
			}

			// Trailing "/" and "-" characters are stripped, so unstaffed groups at the end of a
			// line leave no mark. A "-" placed before a staffed group stays.
			return result.TrimEnd('/', '-');
		}

		/// <summary>
		/// Example: two tasks with 2 and 1 employees and notes "a" and "b" give "3ab". The count
		/// uses N0 formatting and the notes follow with no separator.
		/// </summary>
		private static string GetGroupText(List<ITaskInformation> data)
		{
			if (data == null)
			{
				return "-";
			}

			int count = data.Sum(t => t.EmployeeCount);
			string informationPart = data.JoinToString(string.Empty, t => t.Note);

			// A total of zero or less shows "-" even when notes exist.
			if (count <= 0)
			{
				return "-";
			}

			return count.ToString("N0") + informationPart;
		}
	}
}
