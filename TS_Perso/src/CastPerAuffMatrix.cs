/*
 * Stores cast assignments in a grid with activities as rows and persons as columns, where each
 * cell holds a list of assignment records. Callers fill it through AddCast and then read one cell
 * or a person's whole column, with or without dropping entries that earn no credit. An entry's
 * credit is its own creditable value if set, otherwise the shift count that the
 * activity-department information service gives for its activity in the department passed at
 * construction. CountCastPerPerson sums these credits per activity.
 */
using System.Linq;
using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Matrix;

namespace Jalbeno.Perso {
	public class CastPerAuffMatrix {
		private readonly Matrixplan<ts_DataAuff, ts_DataPersonal, IList<ts_DataBesetzungData>> m_data;
		private readonly IActivityDepartmentInformationService m_activityDepartmentInformationService;
		private readonly ts_DataDienstplanArten m_department;

		public CastPerAuffMatrix(ICollection<ts_DataAuff> auff, ts_DataPersonal[] personen, [NotNull] IActivityDepartmentInformationService activityDepartmentInformationService, ts_DataDienstplanArten department) {
			Requires.NotNull(personen, "personen");
			Requires.NotNull(activityDepartmentInformationService, "activityDepartmentInformationService");
			Requires.NotNull(department, "department");
			m_department = department;
			m_activityDepartmentInformationService = activityDepartmentInformationService;
			m_data = new Matrixplan<ts_DataAuff, ts_DataPersonal, IList<ts_DataBesetzungData>>(auff, personen);
		}

        public int NumPersonen {
            get { return m_data.NumColumns; }
        }

		public ICollection<ts_DataAuff> Activities {
			get { return m_data.RowKeys; }
		}

		public IList<ts_DataBesetzungData> GetPersonCast(ts_DataPersonal person) {
			// Null and empty cells are skipped before flattening. Remaining entries are kept only
			// if IsCreditable, so a stored entry with creditable value 0 drops out.
			return m_data.GetColumnData(person).Where(acti => acti != null && acti.Count > 0).SelectMany(a => a).Where(IsCreditable).ToList();
		}

		public IList<ts_DataBesetzungData> GetPersonCastWithCanceled(ts_DataPersonal person) {
			return m_data.GetColumnData(person).Where(a => a != null && a.Count > 0).SelectMany(a => a).ToList();
		}

		public void AddCast(ts_DataAuff auff, ts_DataPersonal person, ts_DataBesetzungData cast) {
			Requires.NotNull(person, "person");
			Requires.NotNull(auff, "auff");
			Requires.NotNull(cast, "cast");
			// A missing cell yields a fresh list, which only becomes part of the grid through the
			// SetData call below.
			IList<ts_DataBesetzungData> liste = m_data.GetData(auff, person) ?? new List<ts_DataBesetzungData>();
			liste.Add(cast);
			m_data.SetData(auff, person, liste);
		}

		private bool IsCreditable(ts_DataBesetzungData data) {
			// An explicit value on the entry overrides the department shift count, even when that
			// value is zero.
			if (data.CreditableValue.HasValue) {
				return data.CreditableValue.Value > 0;
			}
			return m_activityDepartmentInformationService.GetShiftCount(data.Auff, m_department) > 0;
		}

		private double CreditableValue(ts_DataBesetzungData data) {
			if (data.CreditableValue.HasValue) {
				return data.CreditableValue.Value;
			}
			return m_activityDepartmentInformationService.GetShiftCount(data.Auff, m_department);
		}

		public double CountCastPerPerson(ts_DataPersonal person, Perf_Reh perfReh) {
			Requires.NotNull(person, "person");
			var col = m_data.GetColumn(person);
			double sum = 0;
			for (int i = 0; i < m_data.NumRows; i++) {
				if (col.GetDataByIndex(i) != null) {
					ts_DataAuff auff = m_data.GetRowKeyByIndex(i);
					if (auff.IsCanceled) {
						continue;
					}
					// Several entries for one activity count once, at their highest value: entries
					// worth 0.5 and 1 add 1, not 1.5.
					double value = col.GetDataByIndex(i).Max(a => CreditableValue(a));
					// Alle counts every non-canceled activity. Any other setting counts only
					// activities whose type has that same PerfReh.
					if (perfReh == Perf_Reh.Alle) {
						sum += value;
					} else if (perfReh == auff.AuffTyp.PerfReh) {
						sum += value;
					}
				}
			}
			return sum;
		}

		[CanBeNull]
		public IList<ts_DataBesetzungData> GetCast(ts_DataAuff auff, ts_DataPersonal person) {
			Requires.NotNull(person, "person");
			Requires.NotNull(auff, "auff");
			var data = m_data.GetData(auff, person);
			if (data == null) {
				return null;
			}
			// Canceled entries stay in the result only while they are still creditable.
			return data.Where(d => !d.IsCanceled || IsCreditable(d)).ToList();
		}

		[CanBeNull]
		public IList<ts_DataBesetzungData> GetCastWithCanceled(ts_DataAuff auff, ts_DataPersonal person) {
			Requires.NotNull(person, "person");
			Requires.NotNull(auff, "auff");
			return m_data.GetData(auff, person);
		}

		public void Clear(ts_DataAuff auff, ts_DataPersonal person) {
			Requires.NotNull(person, "person");
			Requires.NotNull(auff, "auff");
			// Storing null rather than an empty list makes GetCast and GetCastWithCanceled return
			// null for this cell afterwards.
			m_data.SetData(auff, person, null);
		}

		public void Clear() {
			m_data.Clear();
		}
	}
}
