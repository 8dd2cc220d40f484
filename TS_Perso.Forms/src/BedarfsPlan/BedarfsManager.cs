using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso.PersBedarf;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;

namespace Jalbeno.Perso.BedarfsPlan
{
	public class BedarfsManager
	{
		#region Fields (1)

		static ICountDownManager m_countDownManager;

		#endregion Fields

		#region Constructors (1)

		static BedarfsManager()
		{
			// This is resolved once, when the type is first used. Every static call shares this
			// instance, so the registration must exist before any member is touched.
			m_countDownManager = Dependency.Resolve<ICountDownManager>(null);
		}

		#endregion Constructors

		#region Properties (1)

		public static ts_DataGroup DataGroup
		{
			get { return ts_DataGroup.TheaPersoFirsWriteRole; }
		}

		#endregion Properties

		#region Methods (13)

		// Public Methods (13) 

		/// <summary>
		/// Gibt die verfügbaren Countdowns zurück.
		/// </summary>
		/// <param name="forActivityType">Gibt den Aktivitätstyp an, für den die Countdowns sind. 
		/// Wird als null übergeben, werden alle Countdowns geladen.</param>
		/// <param name="countDownType"></param>
		/// <returns></returns>
		public static IList<ts_DataCountDown> GetCountDowns(ts_DataAuffTyp forActivityType, ts_DataCountDownArt countDownType)
		{
			var countdowns =
				from cd in new ts_DataCountDown_C(ts_evt.aktConnection, null, forActivityType, countDownType)
				orderby cd.BeginnOffsetMinutes, cd.AuffTyp == null ? Forms.Properties.Resources.BedarfsManager_Performance : cd.AuffTyp.Name
				select cd;
			return countdowns.ToList();
		}

		/// <summary>
		/// Gibt die verfügbaren Countdowns einer Produktion zurück.
		/// </summary>
		/// <param name="cdArt">Falls angegeben, werden nur die Countdowns mit der
		/// gegebenen Art zurückgegeben.</param>
		/// <param name="stueck"></param>
		/// <returns></returns>
		public static IList<ts_DataCountDown> GetCountDowns(ts_DataStueck stueck, ts_DataCountDownArt cdArt)
		{
			return m_countDownManager.GetCountDowns(stueck, cdArt);
		}

		/// <summary>
		/// Erstellt und speichert die Aktivitäten und Bedarfe zu einem gegebenen Auftrag für die Ausführung
		/// eines Countdowns.
		/// </summary>
		/// <param name="a"> Besitzer der Aktivitäten und Stellen. </param>
		/// <param name="cdArt"> CountdownArt, nach denen die Aktivitäten und Stellen erstellt werden sollen.
		/// Wird null übergeben, wird <see cref="ts_DataCountDownArt.Standard"/> verwendet. </param>
		/// <returns></returns>
		public static bool PlanCountDown(ts_DataAuff a, ts_DataCountDownArt cdArt)
		{
			if (cdArt == null)
			{
				// A null type falls back to Standard, so callers may pass null for the default.
				cdArt = ts_DataCountDownArt.Standard;
			}

			return a.CreateAndSaveCountdownActiviesAndTasks(cdArt);
		}

		/// <summary>
		/// Gibt die verfügbaren Aufgaben zurück, die nicht schon dem übergebenen Auftrag zugeordnet sind.
		/// </summary>
		/// <param name="auff"></param>
		/// <returns></returns>
		public static IList<ts_DataAuffTechAufgabe> GetDuties(ts_DataAuff auff)
		{
			return new ts_DataAuffTechAufgabe_C(ts_evt.aktConnection, auff).ToList();
		}

		/// <summary>
		/// This is an instance method, unlike the rest. It only builds a new, unsaved entry linking
		/// the job's role to the qualification.
		/// </summary>
		public ts_DataBesRepertoire AddEmployeeToJob(ts_DataBesetzungStd job, ts_DataRepArt quali)
		{
			Requires.NotNull(job, "job");
			Requires.NotNull(quali, "quali");

			// The new entry is returned unsaved, and only RolleID and RepArt are set.
			var bez = new ts_DataBesRepertoire_C(ts_evt.aktConnection, false).GetNew();
			bez.BesetzungStd = job;
			bez.RepArt = quali;
			return bez;
		}

		/// <summary>
		/// Gibt die verfügbaren Personale zurück, die explizit der Dispo zugeordnet sind.
		/// </summary>
		/// <returns></returns>
		public static Dictionary<int, ts_DataPersonal> GetAvailableEmployees()
		{
			var pf = new PersonFilter { Modul = ts_Module.Dispo };
			var personal = new ts_DataPersonal_C(ts_evt.aktConnection, pf);

			// PersNr is the dictionary key, so a repeated PersNr in the filtered list makes
			// ToDictionary throw.
			return personal.ToDictionary(p => p.PersNr);
		}

		/// <summary>
		/// Gibt alle im System vordefinierten Qualifizierungen zurück.
		/// </summary>
		/// <returns></returns>
		public static Dictionary<int, ts_DataRepArt> GetAvailableQualifications()
		{
			var quals =
				from r in ts_evt.BasicCache.GetData_C<ts_DataRepArt_C>(ts_BasicData.RepArt)
				where r.RepArtID == 0 || r.ShowInModul == ts_Module.Dispo
				select r;
			// RepArtID is the dictionary key, so a repeated ID among the selected qualifications
			// makes ToDictionary throw.
			return quals.ToDictionary(r => r.RepArtID);
		}

		#region Creation

		/// <summary>
		/// Erstellt einen Bedarf für einen Countdown.
		/// </summary>
		/// <param name="countDown"></param>
		/// <returns></returns>
		public static ts_DataBesetzungStd CreateJob(ts_DataCountDown countDown)
		{
			Requires.NotNull(countDown, "countDown");

			// The new job is not saved. OwnerGroup is set to DataGroup so the job belongs to the
			// write role of this area.
			var job = new ts_DataBesetzungStd_C(ts_evt.aktConnection, -1).GetNew();
			// A performance countdown is not stored on the job. The job is tied only to the
			// production, so such needs carry a null CountDown.
			job.CountDown = countDown.IsPerformance ? null : countDown;
			job.Stueck = countDown.Stueck;
			job.OwnerGroup = DataGroup;
			return job;
		}

		/// <summary>
		/// Erstellt einen Countdown.
		/// </summary>
		/// <param name="stueck"></param>
		/// <param name="cdArt"></param>
		/// <param name="forActivityType"></param>
		/// <returns></returns>
		public static ts_DataCountDown CreateCountDown(ts_DataStueck stueck, ts_DataCountDownArt cdArt, ts_DataAuffTyp forActivityType)
		{
			// The new countdown is not saved, and nothing besides production, type and activity
			// type is set.
			var newCountDown = new ts_DataCountDown_C(ts_evt.aktConnection, -1).GetNew();
			newCountDown.Stueck = stueck;
			newCountDown.CountDownArt = cdArt;
			newCountDown.ForActivityType = forActivityType;
			return newCountDown;
		}

		#endregion Creation

		#region Copy

		/// <summary>
		/// Erstellt neue Countdowns anhand der Countdowns einer anderen Produktion.
		/// </summary>
		/// <param name="sourceProduction"></param>
		/// <param name="sourceCountDownType"></param>
		/// <param name="targetProduction"></param>
		/// <param name="targetCountDownType"></param>
		/// <remarks>Es werden lediglich neue Instanzen erstellt, und nicht gespeichert.</remarks>
		/// <returns></returns>
		public static IList<ts_DataCountDown> CopyCountdowns(ts_DataStueck sourceProduction, ts_DataCountDownArt sourceCountDownType,
            ts_DataStueck targetProduction, ts_DataCountDownArt targetCountDownType)
		{
			Requires.NotNull(sourceProduction, "sourceProduction");
			Requires.NotNull(sourceCountDownType, "sourceCountDownType");
			Requires.NotNull(targetProduction, "targetProduction");
			Requires.NotNull(targetCountDownType, "targetCountDownType");

			// The countdowns come from the injected manager. The chained Where below is evaluated
			// lazily, one time, by the loop.
			IEnumerable<ts_DataCountDown> countDowns = GetCountDowns(sourceProduction, sourceCountDownType);
			

			// Falls wir von Standard- auf Modulcountdowns wechseln, dürfen keine Performance-Countdowns mit.
			if (sourceCountDownType.CountDownArtID == 0 
                && targetCountDownType.CountDownArtID != 0)
			{
				// Standard countdowns have CountDownArtID 0. A copy from Standard to any other
				// type drops performance countdowns. Copies between non-standard types, or into
				// Standard, keep them all.
				countDowns = countDowns.Where(c => c.IsPerformance == false);
			}

			var newCountDowns = new List<ts_DataCountDown>();

			foreach (var countDown in countDowns)
			{
				var copy = CreateCopy(countDown);
				copy.Stueck = targetProduction;
				copy.CountDownArt = targetCountDownType;
				// Each copy already holds job copies from CreateCopy. Those jobs still point at
				// the source countdown and production. The collection is invalidated after Stueck
				// and CountDownArt are reassigned.
				copy.Aufgaben.Invalidate();
				newCountDowns.Add(copy);
			}

			return newCountDowns;
		}

		/// <summary>
		/// Erstellt aus der Quelle eine neue Instanz mit kopierten Spiegelfeldern.
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
		public static ts_DataCountDown CreateCopy(ts_DataCountDown source)
		{
			Requires.NotNull(source, "source");

			// The copy is unsaved and keeps the source production and type. CopyCountdowns
			// overwrites both afterwards.
			var newCountDown = new ts_DataCountDown_C(ts_evt.aktConnection, -1).GetNew();
			newCountDown.AuffTyp = source.AuffTyp;
			newCountDown.Stueck = source.Stueck;
			newCountDown.CountDownArt = source.CountDownArt;
			newCountDown.DurationMinutes = source.DurationMinutes;
			newCountDown.BeginnOffsetMinutes = source.BeginnOffsetMinutes;
			newCountDown.AutoCreate = source.AutoCreate;
			newCountDown.Bemerkung = source.Bemerkung;
			newCountDown.BemerkungTechnik = source.BemerkungTechnik;
			newCountDown.Buehne = source.Buehne;
			newCountDown.ForActivityType = source.ForActivityType;
			
			CopyJobs(newCountDown, source);
			return newCountDown;
		}

		/// <summary>
		/// Erstellt aus der Quelle eine neue Instanz mit kopierten Spiegelfeldern.
		/// </summary>
		/// <param name="job"></param>
		/// <returns></returns>
		public static ts_DataBesetzungStd CreateCopy(ts_DataBesetzungStd job)
		{
			Requires.NotNull(job, "job");

			var newJob = new ts_DataBesetzungStd_C(ts_evt.aktConnection, -1).GetNew();

			// CountDown and Stueck are taken from the source job as they are. The caller must
			// re-point them when the copy belongs to another countdown or production.
			newJob.CountDown = job.CountDown;
			newJob.Stueck = job.Stueck;
			newJob.OwnerGroup = job.OwnerGroup;
			newJob.StartOffset = job.StartOffset;
			newJob.ABGruppe = job.ABGruppe;
			newJob.Anzahl = job.Anzahl;
			newJob.EndOffset = job.EndOffset;
			newJob.Rolle = job.Rolle;
			newJob.Pos = job.Pos;
			newJob.Exklusiv = job.Exklusiv;
			newJob.IsInactive = job.IsInactive;
			return newJob;
		}

		/// <summary>
		/// Ordnet die von der Quelle kopierten Bedarfe dem Ziel zu.
		/// </summary>
		/// <param name="target"></param>
		/// <param name="source"></param>
		public static void CopyJobs(ts_DataCountDown target, ts_DataCountDown source)
		{
			Requires.NotNull(target, "target");
			Requires.NotNull(source, "source");

			// Only active jobs are copied, so deactivated needs are not carried over. Because the
			// job copy keeps IsInactive, every copied job starts out active.
			foreach (var job in source.Aufgaben.Where(t => t.IsInactive == false))
			{
				target.Aufgaben.Add(CreateCopy(job));
			}
		}

		#endregion Copy

		#endregion Methods
	}
}
