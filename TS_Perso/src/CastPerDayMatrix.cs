/*
 * Keeps each person's cast assignments for each day of a given period in a grid with persons as
 * rows and days as columns, where each cell holds a list of assignment records or null.
 */
using System;
using System.Collections.Generic;
using Infralution.Localization;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso {
	public class CastPerDayMatrix {
		private readonly Zeitplan<ts_DataPersonal, IList<ts_DataBesetzungData>> m_data;

		public CastPerDayMatrix([NotNull] ts_DataPersonal[] personen, Zeitraum period) {
			Requires.NotNull(personen, "personen");
			m_data = new Zeitplan<ts_DataPersonal, IList<ts_DataBesetzungData>>(period, personen);
		}

		public int NumPersonen {
			get { return m_data.NumRows; }
		}

		public void AddCast([NotNull] ts_DataPersonal person, DateTime day, [NotNull] ts_DataBesetzungData cast) {
			Requires.NotNull(person, "person");
			Requires.NotNull(cast, "cast");
			// A missing cell gets a fresh list, and writing it back with SetData is what stores it
			// in the grid.
			var liste = m_data.GetData(person, day) ?? new List<ts_DataBesetzungData>();
			liste.Add(cast);
			m_data.SetData(person, day, liste);
		}

		public void SetCast([NotNull] ts_DataPersonal person, DateTime day, [CanBeNull] IList<ts_DataBesetzungData> cast) {
			Requires.NotNull(person, "person");
			// Replaces the day's whole list. Passing null empties the cell, so GetCast then
			// returns null for that day.
			m_data.SetData(person, day, cast);
		}

		[CanBeNull]
		public IList<ts_DataBesetzungData> GetCast([NotNull] ts_DataPersonal person, DateTime day) {
			Requires.NotNull(person, "person");
			return m_data.GetData(person, day);
		}
	}
}
