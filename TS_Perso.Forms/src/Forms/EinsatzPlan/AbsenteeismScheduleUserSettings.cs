/*
 * Holds per-user display settings for the absenteeism schedule in an XML-serialisable form. Only
 * the ID sets and the department ID fields are serialised. The XmlIgnore properties are views that
 * rebuild from those fields, or write back to them, through the connection or basic cache on every
 * access. Reading Sums or Formulas lists every candidate with a flag saying whether its ID is
 * stored. The Visible properties keep only the flagged entries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Jalbeno.Framework.Annotations;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.AttributeClasses;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
	[SettingsInfo("AbsenteeismScheduleSection", "AbsenteeismScheduleKey")]
	public class AbsenteeismScheduleUserSettings
	{
		/// <summary>
		/// These sums are left out of the Sums dictionary, so they can never be listed or stored
		/// through it.
		/// </summary>
		private static readonly eSum[] NotShownSums = new[] { eSum.UnbezStdEnd, eSum.Tagessoll, eSum.UnbezStdBegin, eSum.Cache, eSum.FreeDayPool };

		[XmlIgnore]
		public Dictionary<IFormulaConfiguration, bool> Formulas
		{
			get
			{
				// A new configuration collection is built on each read, so every enumeration of
				// VisibleFormulas repeats this work.
				return new ts_DataFormulaConfiguration_C(ts_evt.aktConnection, false, ts_Module.Appliance)
					.Where(fc => fc.Formula.Modul.HasFlag(ts_Module.Appliance))
					.OfType<IFormulaConfiguration>()
					.ToDictionary(fc => fc, fc => (SerializableFormulas.Contains(fc.FormulaConfigurationId)));
			}
			set
			{
				// Only entries flagged true are kept, and the stored set is replaced rather than
				// merged.
				SerializableFormulas = value.Where(a => a.Value).Select(a => a.Key.FormulaConfigurationId).ToHashSet();
			}
		}

		public IEnumerable<IFormulaConfiguration> VisibleFormulas
		{
			get
			{
				return Formulas.Where(fc => fc.Value).Select(fc => fc.Key);
			}
		}

		public IEnumerable<eSum> VisibleSums
		{
			get
			{
				return Sums.Where(s => s.Value).Select(s => s.Key);
			}
		}

		[XmlIgnore]
		public Dictionary<eSum, bool> Sums
		{
			get
			{
				return
					ts_Tools.EnumToDictionary<eSum>().Where(s => s.Key.EqualsNone(NotShownSums)).ToDictionary(
						item => item.Key, item => (SerializableSums.Contains(item.Key)));
			}
			set { SerializableSums = value.Where(a => a.Value).Select(a => a.Key).ToHashSet(); }
		}

		public HashSet<eSum> SerializableSums { get; set; }

		public HashSet<int> SerializableFormulas { get; set; }

		public AbsenteeismScheduleUserSettings()
		{
			// Assigning empty dictionaries through the setters leaves both ID sets empty rather
			// than null.
			Sums = new Dictionary<eSum, bool>();
			Formulas = new Dictionary<IFormulaConfiguration, bool>();
			DepartmentIds = new List<int>();
		}

		[UsedImplicitly]
		public int DepartmentId
		{
			get
			{
				// Returns -100 when no department is set; the setter turns any value of zero or
				// less back into null.
				return Department != null ? Department.DienstplanArtenID : -100;
			}
			set
			{
				Department = value > 0 ? ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanArten>(ts_BasicData.Departments, value) : null;
			}
		}

		[XmlIgnore]
		public ts_DataDienstplanArten Department { get; set; }

		[UsedImplicitly]
		public List<int> DepartmentIds { get; set; }

		[XmlIgnore]
		public IList<ts_DataDienstplanArten> Departments
		{
			get
			{
				// An empty ID list yields null rather than an empty list, so callers must handle
				// null.
				return DepartmentIds.Count == 0
						? null
						: ts_evt.BasicCache.GetDataForPks<ts_DataDienstplanArten>(
							ts_BasicData.Departments, DepartmentIds);
			}
			set
			{
				DepartmentIds = value.Select(d => d.DienstplanArtenID).ToList();
			}
		}
	}
}
