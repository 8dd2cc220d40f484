/*
 * Writes the production plan to a single indented XML file. The root element holds the applied
 * export settings, then seasons with their productions, and finally every stage used. DoExport
 * loads the filtered activities first. It then reuses the same filter to load their
 * sub-activities, grouped by parent. When cast export is on, it loads published cast rows into
 * m_casts, keyed by activity number. WriteProductions walks the seasons that overlap the export
 * period and, for each production, writes its texts, its cast lists, its parts, the activities
 * dated in that season (with one level of sub-activities) and its cost units. DoExport must set
 * m_withCast and m_casts before any write method runs, because WriteProductions, WriteActivity and
 * WriteProductionParts read them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Export.Csv;
using Jalbeno.Export.FlexExport;
using Jalbeno.Export.Forms;
using Jalbeno.Export.Properties;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Export.XmlProductionRoot
{
	/// <summary>
	///   Exportverwaltung
	/// </summary>
	[ExportPage(typeof (ExtendedGeneralSettingsPage), 0)]
	[ExportPage(typeof (ExtendedFilterSettingsPage), 10)]
	[ExportPage(typeof (ctrlFtpSettings), 20)]
	public class JalbenoExportProductionRoot9 : ActivityExportBase
	{
		#region Bookkeeping

		/// <summary>
		/// Written as the Format attribute of the root element of every exported file.
		/// </summary>
		[LocalizationRequired(false)]
		public override string Name
		{
			get { return "Jalbeno XML"; }
		}

		/// <summary>
		/// Written as the Version attribute of the root element.
		/// </summary>
		public override string Version
		{
			get { return "9.0"; }
		}

		/// <summary>
		/// Appended after the provider name in the XML comment that opens the file.
		/// </summary>
		public override string Revision
		{
			get { return "2"; }
		}

		#endregion

		#region Fields

		/// <summary>
		/// Cast rows of the current export grouped by activity number (AuffNr). Filled in DoExport
		/// only when cast export is enabled and null before that. The lookup indexer returns an
		/// empty sequence for an activity without cast, so callers need no key check.
		/// </summary>
		private ILookup<int, ts_DataBesetzungData> m_casts;
		/// <summary>
		/// Copy of settings.ExportCastData for the running export. Every cast list and team list
		/// below is written only when it is true.
		/// </summary>
		private bool m_withCast;

		#endregion

		#region Export implementations

		/// <summary>
		/// Builds the file name from the resolved export path plus the export's Bezeichnung and
		/// ".xml". For example, Bezeichnung "Spielplan" gives "&lt;export path&gt;/Spielplan.xml".
		/// Everything is written inside one writer, and the file is complete once the using block
		/// ends.
		/// </summary>
		public override ExportResult DoExport(ts_DataPlanExport settings)
		{
			string fileName = Path.Combine(settings.GetResolvedExportPath(), settings.Bezeichnung + ".xml");
			using (XmlWriter writer = GetNewWriter(fileName))
			{
				// Set before any write call, since WriteProductions and WriteActivity read this
				// field while writing.
				m_withCast = settings.ExportCastData;

				ProgramInformation assembly = ProgramInformation.FromEntryAssembly();
				writer.WriteComment("Export by Jalbeno v" + assembly.GetVersionString() + ", Provider " + FullName + "." + Revision);
				writer.WriteStartElement("Jalbeno");
				writer.WriteAttributeString("Format", Name);
				writer.WriteAttributeString("Version", Version);
				// The "s" format gives local time in sortable ISO form without a zone offset.
				writer.WriteAttributeString("CreatedOn", DateTime.Now.ToString("s"));
				writer.WriteAttributeString("CreatedBy", ts_evt.Security.User.FullUserName);

				// Missing extended settings fall back to defaults, so the code below can read
				// their flags without null checks.
				var extendedFilterSettings = ExtendedFilterSettingsHelper.GetSettings(settings) ?? new ExtendedFilterSettings();

				WriteSettings(writer, settings, extendedFilterSettings);

				// GetActivityData forces WithSubActivities to false on this filter, so this loads
				// top-level activities only.
				ActivityFilter activityFilter = GetActivityFilter(settings.ExportPeriod, extendedFilterSettings);
				ts_DataAuff_C activities = GetActivityData(activityFilter);

				// Reuses the same filter object, now asking for the children of the activities
				// just loaded. This overrides the false that GetActivityData set.
				activityFilter.WithSubActivities = true;
				activityFilter.ParentActivities = activities;
				IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities = GetSubActivities(activityFilter);

				if (m_withCast)
				{
					// Restricted to the loaded top-level activities, published entries and the
					// production module. The production's publish-cast flag is checked only when
					// the extended setting asks for it.
					var filter = new CastFilter(activities)
						{
							OnlyPublished = true,
							Modul = ts_Module.Production,
							FilterByProductionPublishCast = extendedFilterSettings.EvaluateProductionPublishCast
						};

                    var casts = new ts_DataBesetzungData_C(ts_evt.aktConnection, filter);
					// Roles and persons are loaded before the lookup is built, because WriteCast
					// later reads BesetzungStd and Person from each row.
					casts.LoadRoles();
					casts.LoadPersons();
					// One activity can have many cast rows, hence a lookup rather than a
					// dictionary.
					m_casts = casts.ToLookup(cast => cast.AuffNr);
				}

				// Inszenierungen
				WriteProductions(writer, activities.LoadStuecke(true), activities, subactivities, settings, extendedFilterSettings);

				// Liste aller Bühnen
				var allStages = (activities.Select(activity => activity.Buehne)).Union(subactivities.SelectMany(sa => sa.Value.Select(a => a.Buehne))).ToList();
				// Stages come from top-level activities and sub-activities alike. Union drops
				// repeats according to the stage type's equality. The list is written after the
				// seasons, so Stages is the last child of the root.
				WriteStages(writer, allStages);

				// Closes the root Jalbeno element; the using block then disposes the writer, which
				// flushes the file before the result is returned.
				writer.WriteEndElement();
			}

			// Only the single XML file is reported as exported.
			return new ExportResult {ExportedFiles = new[] {fileName}};
		}

		/// <summary>
		/// Writes each stage in extended form, with sort, external id, seats, tour flag and contact
		/// data.
		/// </summary>
		private void WriteStages(XmlWriter writer, IList<ts_DataBuehne> stages)
		{
			writer.WriteStartElement("Stages");

			foreach (ts_DataBuehne stage in stages)
			{
				WriteStageElement(writer, stage, true);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Runs the filter prepared in DoExport and groups the result by ParentActivity.
		/// WriteSubActivities later looks up top-level activity objects in this dictionary, so the
		/// keys must compare equal to those objects.
		/// </summary>
		private IDictionary<ts_DataAuff, List<ts_DataAuff>> GetSubActivities(ActivityFilter filter)
		{
			var subacts = new ts_DataAuff_C(ts_evt.aktConnection, filter);
			return subacts.GroupBy(a => a.ParentActivity)
				.ToDictionary(a => a.Key, a => a.ToList());
		}

		#endregion

		#region Export Settings

		/// <summary>
		/// Echoes the export period and every enabled extended filter, so a reader can tell what
		/// the file covers. Each optional filter appears only when its Use flag is set, and dates
		/// are written as yyyy-MM-dd.
		/// </summary>
		private static void WriteSettings(XmlWriter writer, ts_DataPlanExport settings, ExtendedFilterSettings extendedSettings)
		{
			writer.WriteStartElement("ExportSettings");
			writer.WriteStartElement("ActivitiesExportPeriod");
			writer.WriteAttributeString("Start", settings.ExportPeriod.Start.ToString("yyyy-MM-dd"));
			writer.WriteAttributeString("End", settings.ExportPeriod.End.ToString("yyyy-MM-dd"));
			writer.WriteEndElement();
			// bool.ToString gives "True"/"False"; lowering yields the XML-style "true"/"false".
			writer.WriteElementString("WithCast", settings.ExportCastData.ToString(CultureInfo.InvariantCulture).ToLower());
			if (settings.ExportCastData)
			{
				// The cast period is written only when cast export is on.
				writer.WriteStartElement("CastExportPeriod");
				writer.WriteAttributeString("Start", settings.CastExportPeriod.Start.ToString("yyyy-MM-dd"));
				writer.WriteAttributeString("End", settings.CastExportPeriod.End.ToString("yyyy-MM-dd"));
				writer.WriteEndElement();
			}
			if (extendedSettings.UseStagesFilter)
			{
				writer.WriteStartElement("Stages");
				// Stage names from the settings are resolved to stage objects and written in basic
				// form, with only id and name.
				foreach (ts_DataBuehne stage in TreeViewHelper.GetStagesByNames(extendedSettings.Stages, false))
				{
					WriteStageElement(writer, stage, false);
				}
				writer.WriteEndElement();
			}
			if (extendedSettings.UseActivityStatusFilter)
			{
				writer.WriteStartElement("ActivityStatuses");
				foreach (ts_AuffStatus status in TreeViewHelper.GetActivityStatusByNames(extendedSettings.ActivityStatusNames, false))
				{
					WriteActivityStatusElement(writer, status);
				}
				writer.WriteEndElement();
			}
			if (extendedSettings.UseActivityCategoriesFilter)
			{
				// Categories are written as one caption string from TreeViewHelper, not as child
				// elements.
				writer.WriteElementString("ActivityCategories", TreeViewHelper.GetActivityTypesCaptions(extendedSettings.ActivityCategories));
			}
			if (extendedSettings.UseOwnerGroupsFilter)
			{
				writer.WriteStartElement("OwnerGroups");
                // Group keys from the settings are resolved through the basic data cache.
                foreach (ts_DataGroup group in ts_evt.BasicCache.GetDataForPks<ts_DataGroup>(ts_BasicData.ts_Group, extendedSettings.OwnerGroups))
				{
					WriteOwnerGroupElement(writer, group);
				}
				writer.WriteEndElement();
			}
			// These flags are written only when true; a missing element therefore means false.
			if (extendedSettings.EvaluateActivityNotInPress)
			{
				writer.WriteElementString("EvaluateActivityNotInPress", "true");
			}
            if(extendedSettings.EvaluateActivityPublishInSale)
            {
               writer.WriteElementString("EvaluateActivityPublishInSale", "true"); 
            }
            if(extendedSettings.EvaluateActivityPublishInWeb)
            {
               writer.WriteElementString("EvaluateActivityPublishInWeb", "true");  
            }
			if (extendedSettings.EvaluateProductionPublishCast)
			{
                writer.WriteElementString("EvaluateProductionPublishCast", "true");
			}
			if (extendedSettings.EvaluateProductionPublishInWeb)
			{
				writer.WriteElementString("EvaluateProductionPublishInWeb", "true");
			}
			writer.WriteEndElement();
		}

		private static void WriteOwnerGroupElement(XmlWriter writer, ts_DataGroup group)
		{
			writer.WriteStartElement("OwnerGroup");
			writer.WriteAttributeString("OwnerGroupId", group.GruppeID.ToString());
			writer.WriteAttributeString("OwnerGroupName", group.Name);
			writer.WriteEndElement();
		}

		private static void WriteActivityStatusElement(XmlWriter writer, ts_AuffStatus status)
		{
			writer.WriteStartElement("ActivityStatus");
			// Format "D" writes the enum's numeric value and ToString() its member name. For
			// example, a status with value 3 yields ActivityStatusId "3".
			writer.WriteAttributeString("ActivityStatusId", status.ToString("D"));
			writer.WriteAttributeString("ActivityStatusName", status.ToString());
            writer.WriteEndElement();
		}


		#endregion

		#region Write Productions

		/// <summary>
		/// Progress uses the production count as total and advances once per Production element
		/// written. A production that belongs to two overlapping seasons is written under each
		/// season and counted each time.
		/// </summary>
		private void WriteProductions(XmlWriter writer, ts_DataStueck_C productions, IEnumerable<ts_DataAuff> activities, IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities, ts_DataPlanExport settings, ExtendedFilterSettings extendedSettings)
		{
			int total = productions.Count;
			int counter = 0;
			ReportProgress(counter, total);

			// Stays empty when cast is not exported, so the Where calls below yield nothing.
			IEnumerable<ts_DataBesetzungStdSoli> basiccast = Enumerable.Empty<ts_DataBesetzungStdSoli>();
			if (m_withCast)
			{
				// The production list takes every part's child production without the
				// self-reference filter used below. An entry whose child is its own parent
				// therefore adds that production too.
				var basiccastFilter = new BasicCastFilter
				{
                    Seasons = ts_DataSpielzeit_C.GetOverlappingSeasons(settings.ExportPeriod),
					OnlyPublished = true,
					Productions = productions.SelectMany(p => p.ProductionParts.Select(pp => pp.ChildProduction)).Distinct(),
					FilterByProductionPublishCast = extendedSettings.EvaluateProductionPublishCast
				};
                var basiccastCollection = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection, basiccastFilter);
				// Keeps published entries with at least one person number other than 0 and
				// PersNrNULL. basiccast is a deferred query, so each later Where re-runs this
				// filter for every production and part.
				basiccast = basiccastCollection.Where(aa => aa.Publish && aa.Persons.Any(p => p.PersNr.EqualsNone(0, ts_evt.PersNrNULL)));
			}
			writer.WriteStartElement("Seasons");
            // Queries the overlapping seasons again instead of reusing the filter's Seasons; both
            // use settings.ExportPeriod.
            foreach (ts_DataSpielzeit season in ts_DataSpielzeit_C.GetOverlappingSeasons(settings.ExportPeriod))
			{
				writer.WriteStartElement("Season");
				writer.WriteAttributeString("SeasonName", season.Name);
				writer.WriteStartElement("Productions");
				// A production is written under each exported season it is linked to.
				foreach (ts_DataStueck production in productions.Where(n => n.Seasons.Contains(season)))
				{
					ReportProgress(++counter, total);
					writer.WriteStartElement("Production");
					writer.WriteAttributeString("ProductionId", production.SNr.ToString());
					writer.WriteAttributeString("Title", production.Originaltitel);
					writer.WriteAttributeString("IsPublished", production.WebPublish.ToString().ToLower());

					writer.WriteStartElement("Genre");
					writer.WriteAttributeString("GenreId", production.Genre.TypID.ToString());
					writer.WriteAttributeString("GenreName", production.Genre.Name);
					writer.WriteEndElement();

					// Basic cast entries that ExportTools assigns to this production in this
					// season.
					var productionCast = basiccast.Where(n => ExportTools.IsBasicCastOfProductionInSeason(n, production.SNr, season));
					WriteProductionPart(writer, production, productionCast, m_withCast);

					// Entries whose child equals the parent are skipped, and parts are written in
					// Sort order. The ordered query is deferred, so Any() and the foreach each
					// evaluate it.
					IOrderedEnumerable<ts_DataStueckeTeil> productionParts = production.ProductionParts.Where(n => n.ChildProductionId != n.ParentProductionId).OrderBy(n => n.Sort);
					if (productionParts.Any())
					{
						writer.WriteStartElement("ProductionParts");
						foreach (ts_DataStueckeTeil part in productionParts)
						{
							// A part is written as a nested Production element with the same text
							// and cast content as its parent, scoped to the child production.
							writer.WriteStartElement("Production");
							writer.WriteAttributeString("ProductionId", part.ChildProduction.SNr.ToString());
							writer.WriteAttributeString("ProductionTitle", part.ChildProduction.Originaltitel);
							writer.WriteAttributeString("Sort", part.Sort.ToString());
							var team = basiccast.Where(n => ExportTools.IsBasicCastOfProductionInSeason(n, part.ChildProductionId, season));
							WriteProductionPart(writer, part.ChildProduction, team, m_withCast);
							writer.WriteEndElement();
						}
						writer.WriteEndElement();
					}

					// Only this production's activities dated within this season's period are
					// written. An activity therefore appears under the season that contains its
					// date.
					WriteActivities(writer, activities.Where(n => n.Snr == production.SNr && season.Period.ContainsDate(n.Datum)), subactivities);
					WriteCostUnits(writer, production);
					writer.WriteElementStringIfNotEmpty("ModifiedOn", production.LastModified.ToString("s"));
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}


		/// <summary>
		/// Writes nothing when the production has no cost units. Otherwise each linked cost unit is
		/// written with its bookable period.
		/// </summary>
		private void WriteCostUnits(XmlWriter writer, ts_DataStueck production)
		{
			if (production.CostUnits.Count == 0)
			{
				return;
			}
			writer.WriteStartElement("CostUnits");
			foreach (ts_DataCostUnit costUnit in production.CostUnits.Select(n => n.CostUnit))
			{
				WriteCostUnitElement(writer, costUnit);
			}
			writer.WriteEndElement();
		}


		/// <summary>
		/// addBookablePeriod is false only for an activity's own cost unit. Quoting the hyphens
		/// keeps them literal whatever the date separator of the current culture.
		/// </summary>
		private static void WriteCostUnitElement(XmlWriter writer, ts_DataCostUnit costUnit, bool addBookablePeriod = true)
		{
			writer.WriteStartElement("CostUnit");
			writer.WriteAttributeString("CostUnitId", costUnit.CostUnitId.ToString());
			writer.WriteAttributeString("Number", costUnit.Number);
			writer.WriteAttributeString("Description", costUnit.Description);
			if (addBookablePeriod)
			{
				if (costUnit.BookableFrom != null) writer.WriteAttributeString("BookableFrom", costUnit.BookableFrom.Value.ToString("yyyy'-'MM'-'dd"));
				if (costUnit.BookableTo != null) writer.WriteAttributeString("BookableTo", costUnit.BookableTo.Value.ToString("yyyy'-'MM'-'dd"));
			}
			writer.WriteEndElement();
		}
		#endregion

		#region Write ProductionPart

		/// <summary>
		/// Writes the production's language, writer and text fields first; any empty field is
		/// omitted. With cast enabled it then writes two role lists. Roles whose StdVst is
		/// eInVst.Auff go to ProductionTeamCastList, and all others go to DefaultCastList. Roles
		/// come from production.Roles, limited to published production-module roles of this very
		/// production. Each matching role is written even when no cast entry exists for it.
		/// </summary>
		private static void WriteProductionPart(XmlWriter writer, ts_DataStueck production, IEnumerable<ts_DataBesetzungStdSoli> team, bool withCast)
		{
			writer.WriteElementStringIfNotEmpty("Language", production.Language);
			writer.WriteElementStringIfNotEmpty("Writer", production.Komponist);

			writer.WriteElementStringIfNotEmpty("ShortText1", production.K10);
			writer.WriteElementStringIfNotEmpty("ShortText2", production.K20);
			writer.WriteElementStringIfNotEmpty("ShortText3", production.K30);
			writer.WriteElementStringIfNotEmpty("ShortText4", production.K40);
			writer.WriteElementStringIfNotEmpty("ShortText5", production.K50);
			writer.WriteElementStringIfNotEmpty("Text1", production.L10);
			writer.WriteElementStringIfNotEmpty("Text2", production.L20);
			writer.WriteElementStringIfNotEmpty("Text3", production.L30);
			writer.WriteElementStringIfNotEmpty("Text4", production.L40);
			writer.WriteElementStringIfNotEmpty("Text5", production.L50);
			writer.WriteElementStringIfNotEmpty("Text6", production.L60);
			writer.WriteElementStringIfNotEmpty("Text7", production.L70);
			writer.WriteElementStringIfNotEmpty("Text8", production.L80);
			writer.WriteElementStringIfNotEmpty("Text9", production.L90);
			writer.WriteElementStringIfNotEmpty("Text10", production.L100);
			writer.WriteElementStringIfNotEmpty("Text11", production.L110);
			writer.WriteElementStringIfNotEmpty("Text12", production.L120);
			writer.WriteElementStringIfNotEmpty("Text13", production.L130);
			writer.WriteElementStringIfNotEmpty("Text14", production.L140);
			writer.WriteElementStringIfNotEmpty("Text15", production.L150);

			writer.WriteElementStringIfNotEmpty("Description", production.Description);

			if (!withCast)
			{
				return;
			}

			writer.WriteStartElement("ProductionTeamCastList");
            // Groups the team entries by role, so that each role below can fetch its entries in
            // one dictionary lookup.
            Dictionary<ts_DataBesetzungStd, List<ts_DataBesetzungStdSoli>> team1 = team.Where(n => n.BesetzungStd.StdVst == eInVst.Auff).GroupBy(n => n.BesetzungStd).OrderBy(g => g.Key.Pos).ToDictionary(g => g.Key, g => g.ToList());
			IEnumerable<ts_DataBesetzungStd> productionTeam = production.Roles.Where(r => r.OwnerGroup.Modul == ts_Module.Production && r.StdVst == eInVst.Auff && r.Publish && r.Snr == production.SNr);
			foreach (ts_DataBesetzungStd role in productionTeam)
			{
				List<ts_DataBesetzungStdSoli> entries;
				// For a role with no entries, TryGetValue leaves entries null; WriteProductionTeam
				// then writes the Role element without Cast children.
				team1.TryGetValue(role, out entries);
				WriteProductionTeam(writer, role, entries);
			}
			writer.WriteEndElement();

			writer.WriteStartElement("DefaultCastList");
			// Same grouping as above for every non-team role; these entries feed
			// WriteBasicCastAll.
			Dictionary<ts_DataBesetzungStd, List<ts_DataBesetzungStdSoli>> team2 = team.Where(n => n.BesetzungStd.StdVst != eInVst.Auff).GroupBy(n => n.BesetzungStd).OrderBy(g => g.Key.Pos).ToDictionary(g => g.Key, g => g.ToList());
			IEnumerable<ts_DataBesetzungStd> productionCast = production.Roles.Where(r => r.OwnerGroup.Modul == ts_Module.Production && r.StdVst != eInVst.Auff && r.Publish && r.Snr == production.SNr);
			foreach (ts_DataBesetzungStd role in productionCast)
			{
				List<ts_DataBesetzungStdSoli> entries;
				team2.TryGetValue(role, out entries);
				WriteBasicCastAll(writer, role, entries);
			}
			writer.WriteEndElement();

			// The time-flow block is omitted when the production has none.
			if (production.ProductionTimeFlows.Count > 0)
			{
				writer.WriteStartElement("ProductionTimeFlows");
				foreach (ts_DataProductionTimeFlow ptf in production.ProductionTimeFlows)
				{
					WriteProductionTimeFlow(writer, ptf);
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Numbers are written with the invariant culture, so the file does not depend on the
		/// machine's regional settings.
		/// </summary>
		private static void WriteProductionTimeFlow(XmlWriter writer, ts_DataProductionTimeFlow productionTimeFlow)
		{
			writer.WriteStartElement("ProductionTimeFlow");
			writer.WriteAttributeString("ProductionTimeFlowId", productionTimeFlow.ProductionTimeFlowId.ToString(CultureInfo.InvariantCulture));
			writer.WriteAttributeString("Name", productionTimeFlow.Name);
			writer.WriteAttributeString("IsPause", productionTimeFlow.IsPause.ToString().ToLower());
			writer.WriteAttributeString("Position", productionTimeFlow.Position.ToString(CultureInfo.InvariantCulture));
			writer.WriteAttributeString("Duration", productionTimeFlow.Duration.ToString(CultureInfo.InvariantCulture));
			writer.WriteEndElement();
		}

		#endregion

		#region Write Activities

		/// <summary>
		/// Null entries in the sequence are skipped. subactivities is passed through so each
		/// activity can find its children.
		/// </summary>
		private void WriteActivities(
			[NotNull] XmlWriter writer, 
			[NotNull] IEnumerable<ts_DataAuff> activities,
			[CanBeNull] IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities)
		{
			writer.WriteStartElement("Activities");
			foreach (ts_DataAuff activity in activities.Where(activity => activity != null))
			{
				WriteActivity(writer, activity, subactivities);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes one Activity element. The nested call from WriteSubActivities passes null for
		/// subactivities, so nesting stops after one level.
		/// </summary>
		private void WriteActivity(
			[NotNull] XmlWriter writer, 
			[NotNull] ts_DataAuff activity,
			[CanBeNull] IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities)
		{
			writer.WriteStartElement("Activity");
			writer.WriteAttributeString("ActivityId", activity.AuffNr.ToString());
			writer.WriteAttributeString("Start", activity.Start.ToString("s"));
			// Public times come from the press text unless it is missing or marked NotInPress; in
			// that case the production's values are used. WritePresstext applies the same rule.
			writer.WriteAttributeString("PublishStartTime", (activity.Pressetext == null || activity.Pressetext.NotInPress ? activity.Stueck.PublicStartTime : activity.Pressetext.PublicStartTime).ToString().ToLower());
			writer.WriteAttributeString("PrintStartTime", activity.VonZeitDrucken.ToString().ToLower());
			writer.WriteAttributeString("End", activity.End.ToString("s"));
			writer.WriteAttributeString("PublishEndTime", (activity.Pressetext == null || activity.Pressetext.NotInPress ? activity.Stueck.PublicEndTime : activity.Pressetext.PublicEndTime).ToString().ToLower());
			writer.WriteAttributeString("PrintEndTime", activity.BisZeitDrucken.ToString().ToLower());
			writer.WriteAttributeString("PlanningStatus", activity.Status.ToString());
			// Without details, IsBookable and IsPublished are written as false and no ExActivityId
			// appears. ExActivityId is written only for positive ids.
			if (activity.AuffDetails != null)
			{
				writer.WriteAttributeString("IsBookable", activity.AuffDetails.IsBookable.ToString().ToLower());
				writer.WriteAttributeString("IsPublished", activity.AuffDetails.IsPublished.ToString().ToLower());
				if (activity.AuffDetails.ExterneSpielplanID > 0)
				{
					writer.WriteAttributeString("ExActivityId", activity.AuffDetails.ExterneSpielplanID.ToString());
				}
			}
			else
			{
				writer.WriteAttributeString("IsBookable", false.ToString().ToLower());
				writer.WriteAttributeString("IsPublished", false.ToString().ToLower());
			}
			// Basic stage form, with id and name only; the full stage data is in the final Stages
			// list.
			WriteStageElement(writer, activity.Buehne);
			if (activity.AuffDetails != null && activity.AuffDetails.VKStatus != null)
			{
				writer.WriteStartElement("BookingStatus");
				writer.WriteAttributeString("BookingStatusId", activity.AuffDetails.VKStatusID.ToString());
				writer.WriteAttributeString("BookingStatusName", activity.AuffDetails.VKStatus.VKStatusBez);
				writer.WriteEndElement();
			}
			writer.WriteStartElement("ActivityType");
			writer.WriteAttributeString("ActivityTypeId", activity.AuffTNr.ToString());
			writer.WriteAttributeString("Name", activity.AuffTyp.Name);
			writer.WriteAttributeString("PublishName", activity.AuffTyp.PrintName);
			writer.WriteAttributeString("IsPerformance", (activity.AuffTyp.Category == ts_Category.Performance).ToString().ToLower());
			writer.WriteEndElement();
			// EffectivPriceCategory may be null, in which case WritePriceGroup writes nothing.
			WritePriceGroup(writer, activity.EffectivPriceCategory);
			WriteSubscriptions(writer, activity.Subscriptions);
			WritePresstext(writer, activity);

			// Stays empty unless cast export is on and the lookup was loaded in DoExport.
			IEnumerable<ts_DataBesetzungData> castwithteam = Enumerable.Empty<ts_DataBesetzungData>();
			if (m_withCast && m_casts != null)
			{
				castwithteam = m_casts[activity.AuffNr];
			}
			// Only rows whose role belongs to the activity's own production go into this list.
			// Rows for production parts are written by WriteProductionParts.
			WriteCastList(writer, castwithteam.Where(n => n.BesetzungStd.Snr == activity.Snr), m_withCast);
			WriteCastedScenesData(writer, activity.CastedScenes);
			// Receives the unfiltered rows and narrows them per child production.
			WriteProductionParts(writer, castwithteam, activity);
			WriteSubActivities(writer, activity, subactivities);
			// Allgemeines
			if (activity.AuffDetails != null)
			{
				writer.WriteElementStringIfNotEmpty("ChangeNote", activity.AuffDetails.PublicChangeNote);
			}
			writer.WriteElementStringIfNotEmpty("Note", activity.BemerkungOnly);
			writer.WriteElementStringIfNotEmpty("NumberOfPerformance", activity.GetProductionNo(true));
			writer.WriteElementStringIfNotEmpty("NumberOfPerformanceAllSeasons", activity.GetProductionNo(false));
			if (activity.CostUnit != null)
			{
				// The activity's cost unit is written without its bookable period.
				WriteCostUnitElement(writer, activity.CostUnit, false);
			}
			writer.WriteElementStringIfNotEmpty("ModifiedOn", activity.LastModified.ToString("s"));
			writer.WriteEndElement();
		}

		/// <summary>
		/// The extended form adds sort, external id, seats and the tour flag. When a contact person
		/// is set, it also adds address, homepage and phone. Only WriteStages asks for the extended
		/// form.
		/// </summary>
		private static void WriteStageElement(XmlWriter writer, ts_DataBuehne stage, bool extended = false)
		{
			writer.WriteStartElement("Stage");
			writer.WriteAttributeString("StageId", stage.StageId.ToString());
			writer.WriteAttributeString("StageName", stage.Name);

			if (extended)
			{
				writer.WriteIntAttributeString("Sort", stage.Sort);
				writer.WriteIntAttributeString("ExternalStageId", stage.ExId);
				writer.WriteIntAttributeString("Seats", stage.Plaeze);
				writer.WriteBooleanAttributeString("IsTourPerformanceStage", stage.IsTourPerformanceStage);

				if (stage.Person != null)
				{
					WriteAddressElement(writer, stage.Person);
					writer.WriteElementStringIfNotEmpty("Homepage", ExportHelper.GetCommunicationData(stage, ts_DataKomTyp.KomTyp.eHomepage, false));
					writer.WriteElementStringIfNotEmpty("Phone", ExportHelper.GetCommunicationData(stage, ts_DataKomTyp.KomTyp.eTelefon, false));
				}
			}
			writer.WriteEndElement();
		}

		private static void WriteAddressElement(XmlWriter writer, ts_DataPersonal person)
		{
			writer.WriteStartElement("Address");
			writer.WriteAttributeString("AddressName", person.Fullname);
			// Only the first address is used; a person with no addresses gets an Address element
			// carrying only the name.
			if (person.Adressen.Count > 0)
			{
				ts_DataAddress address = person.Adressen[0];
				if (!string.IsNullOrEmpty(address.Co))
				{
                    writer.WriteAttributeString("CareOf", address.Co);	
				}
				
				// Line breaks in the street become commas, so "Hof 2\r\nHaus B" is written as "Hof
				// 2, Haus B". A lone "\n" is left as is.
				writer.WriteAttributeString("Street", address.Str.Replace("\r\n", ", "));
				writer.WriteAttributeString("Zip", address.Plz);
				writer.WriteAttributeString("City", address.Ort);
				writer.WriteAttributeString("Country", address.Land);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes nothing when the dictionary is null (as in nested calls), when the activity has
		/// no entry, or when its list is null. Activities without children therefore get no
		/// SubActivities element.
		/// </summary>
		private void WriteSubActivities(
			[NotNull] XmlWriter writer, [NotNull] ts_DataAuff activity, [CanBeNull] IDictionary<ts_DataAuff, List<ts_DataAuff>> subactivities)
		{
			if (subactivities == null)
			{
				return;
			}
			List<ts_DataAuff> subactivityList;
			if (!subactivities.TryGetValue(activity, out subactivityList))
			{
				return;
			}
			if (subactivityList != null)
			{
				WriteSubActivities(writer, subactivityList);
			}
		}

		/// <summary>
		/// For each real part in Sort order, writes a Production element with a cast list narrowed
		/// to rows whose role belongs to that child production. With cast disabled, the Production
		/// elements are still written but contain no CastList.
		/// </summary>
		private void WriteProductionParts(XmlWriter writer, IEnumerable<ts_DataBesetzungData> casts, ts_DataAuff activity)
		{
			IOrderedEnumerable<ts_DataStueckeTeil> productionParts = activity.Stueck.ProductionParts.Where(n => n.ChildProductionId != n.ParentProductionId).OrderBy(n => n.Sort);
			if (productionParts.Any())
			{
				writer.WriteStartElement("ProductionParts");
				foreach (ts_DataStueckeTeil part in productionParts)
				{
					writer.WriteStartElement("Production");
					writer.WriteAttributeString("ProductionId", part.ChildProduction.SNr.ToString());
					writer.WriteAttributeString("Title", part.ChildProduction.Originaltitel);

					WriteCastList(writer, casts.Where(n => n.BesetzungStd.Snr == part.ChildProductionId),
                        m_withCast);

					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Without a usable press text, only productions of type Other get a Title, taken from the
		/// activity's Bemerkung. Otherwise the title, writer and Text1 to Text7 come from the press
		/// text.
		/// </summary>
		private static void WritePresstext([NotNull] XmlWriter writer, [NotNull] ts_DataAuff activity)
		{
			if (activity.Pressetext == null || activity.Pressetext.NotInPress)
			{
				if (activity.Stueck.Type == ProductionType.Other)
				{
					writer.WriteElementStringIfNotEmpty("Title", activity.Bemerkung);
				}
			}
			else
			{
				ts_DataPressetext pressetext = activity.Pressetext;
				writer.WriteElementStringIfNotEmpty("Title", activity.Pressetext.Originaltitel);
				writer.WriteElementStringIfNotEmpty("Writer", pressetext.Komponist);
				writer.WriteElementStringIfNotEmpty("Text1", pressetext.L10);
				writer.WriteElementStringIfNotEmpty("Text2", pressetext.L20);
				writer.WriteElementStringIfNotEmpty("Text3", pressetext.L30);
				writer.WriteElementStringIfNotEmpty("Text4", pressetext.L40);
				writer.WriteElementStringIfNotEmpty("Text5", pressetext.L50);
				writer.WriteElementStringIfNotEmpty("Text6", pressetext.L60);
				writer.WriteElementStringIfNotEmpty("Text7", pressetext.L70);
			}
		}

		/// <summary>
		/// Writes nothing when the activity has no subscriptions. Each subscription is identified
		/// by zuAboNr and the long name of its subscription.
		/// </summary>
		private static void WriteSubscriptions(
			[NotNull] XmlWriter writer, [NotNull] IList<ts_DataAbo_Auff> activitySubscriptions)
		{
			if (!activitySubscriptions.Any())
			{
				return;
			}
			writer.WriteStartElement("Subscriptions");
			foreach (ts_DataAbo_Auff subscription in activitySubscriptions)
			{
				writer.WriteStartElement("Subscription");
				writer.WriteAttributeString("SubscriptionId", subscription.zuAboNr.ToString());
				writer.WriteAttributeString("Name", subscription.Subscription.LongName);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		/// <summary>
		///   Schreibt eine Preisgruppe.
		/// </summary>
		/// <param name="writer"> The writer. </param>
		/// <param name="pricegroup"> The pricegroup. </param>
		private static void WritePriceGroup([NotNull] XmlWriter writer, [CanBeNull] ts_DataPreise pricegroup)
		{
			// No PriceGroup element is written when the activity has no effective price category.
			if (pricegroup == null)
			{
				return;
			}
			writer.WriteStartElement("PriceGroup");
			writer.WriteAttributeString("PriceGroupId", pricegroup.PreisNr.ToString());
			writer.WriteAttributeString("Code", pricegroup.ShortName);
			writer.WriteAttributeString("Range", pricegroup.Name);
			writer.WriteEndElement();
		}

		#endregion

		#region Write SubActivities

		/// <summary>
		/// Passes null as the sub-activity dictionary, so children of sub-activities are never
		/// written.
		/// </summary>
		private void WriteSubActivities([NotNull] XmlWriter writer, [NotNull] IEnumerable<ts_DataAuff> activities)
		{
			writer.WriteStartElement("SubActivities");
			foreach (ts_DataAuff activity in activities.Where(a => a != null))
			{
				WriteActivity(writer, activity, null);
			}
			writer.WriteEndElement();
		}

		#endregion

		#region Write Activity CastedScenes

		private void WriteCastedScenesData(XmlWriter writer, IEnumerable<ts_DataActivityScene> castedScenes)
		{
			// A scene is kept if it has a scene or a scheduled basic cast. With none kept, no
			// CastedScenes element is written.
			List<ts_DataActivityScene> scenes = castedScenes.Where(c => c.Scene != null || c.ScheduledBasicCast.HasValue).ToList();
			if (scenes.Count == 0)
			{
				return;
			}

			writer.WriteStartElement("CastedScenes");
			foreach (ts_DataActivityScene scene in scenes)
			{
				WriteCastedSceneData(writer, scene);
			}
			writer.WriteEndElement();
		}

		private void WriteCastedSceneData(XmlWriter writer, ts_DataActivityScene castedScene)
		{
			writer.WriteStartElement("CastedScene");
			if (castedScene.Scene != null)
			{
				writer.WriteAttributeString("SceneId", castedScene.Scene.SceneId.ToString(CultureInfo.InvariantCulture));
				writer.WriteAttributeString("SceneName", castedScene.Scene.Name);
			}

			if (castedScene.ScheduledBasicCast != null)
			{
				// The id attribute comes from GetVal() and the name attribute from ToString() of
				// the same value.
				writer.WriteAttributeString("ScheduledBasicCastId", castedScene.ScheduledBasicCast.Value.GetVal().ToString(CultureInfo.InvariantCulture));
				writer.WriteAttributeString("ScheduledBasicCast", castedScene.ScheduledBasicCast.Value.ToString());
			}

			writer.WriteEndElement();
		}

		#endregion

		#region Write ActivityCastlist

		/// <summary>
		/// Drops team roles (StdVst eInVst.Auff) and unpublished roles, then orders by role Pos and
		/// BesSort before grouping. GroupBy keeps first-appearance order, so rows (Pos 2, Bes 1),
		/// (Pos 1, Bes 2), (Pos 1, Bes 1) give role Pos 1 with Bes 1 then Bes 2, followed by role
		/// Pos 2.
		/// </summary>
		private static void WriteCastList(XmlWriter writer, IEnumerable<ts_DataBesetzungData> casts, bool withCast)
		{
			if (!withCast)
			{
				return;
			}
			writer.WriteStartElement("CastList");
			IEnumerable<IGrouping<ts_DataBesetzungStd, ts_DataBesetzungData>> grouping = casts
				.Where(n => n.BesetzungStd.StdVst != eInVst.Auff && n.BesetzungStd.Publish)
				.OrderBy(n => n.BesetzungStd.Pos).ThenBy(n => n.BesSort)
				.GroupBy(n => n.BesetzungStd);
			foreach (IGrouping<ts_DataBesetzungStd, ts_DataBesetzungData> castgroup in grouping)
			{
				WriteCast(writer, castgroup);
			}
			writer.WriteEndElement();
		}

		private static void WriteCast(XmlWriter writer, IGrouping<ts_DataBesetzungStd, ts_DataBesetzungData> castGroup)
		{
			ts_DataBesetzungStd role = castGroup.Key;
			// A role without a RolleLtgD is skipped entirely, including all its cast rows.
			if (role == null || role.RolleLtgD == null)
			{
				return;
			}
			writer.WriteStartElement("Role");
			writer.WriteAttributeString("Sort", role.Pos.ToString());
			writer.WriteAttributeString("GroupSort", role.Plakat.ToString());
			writer.WriteAttributeString("AlternateGroupSort", role.Leporello.ToString());
			writer.WriteAttributeString("RoleId", role.Rolleid.ToString());
            writer.WriteAttributeString("RoleName", role.RoleExport);
			writer.WriteAttributeString("IsStarRole", role.IsStarRole.ToString().ToLower());
			writer.WriteAttributeString("CategoryId", role.RolleLtgID.ToString());
			if (role.RoleCategory != null)
			{
				writer.WriteAttributeString("RoleCategory", role.RoleCategory.Name);
			}
			// Rows without a person are skipped; each Cast Position is the row's BesSort.
			foreach (ts_DataBesetzungData cast in castGroup)
			{
				if (cast.Person == null)
				{
					continue;
				}
				WriteCast(writer, cast.Person, cast.BesSort);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the role attributes, then one Cast per entry, ordered by BesSort. Only Person1 is
		/// used, and entries where Person1 is locked or null are skipped.
		/// </summary>
		private static void WriteProductionTeam(XmlWriter writer, ts_DataBesetzungStd role, [CanBeNull] IEnumerable<ts_DataBesetzungStdSoli> castEntries)
		{
			writer.WriteStartElement("Role");
			writer.WriteAttributeString("Sort", role.Pos.ToString());
			writer.WriteAttributeString("GroupSort", role.Plakat.ToString());
			writer.WriteAttributeString("AlternateGroupSort", role.Leporello.ToString());
			writer.WriteAttributeString("RoleId", role.Rolleid.ToString());
            writer.WriteAttributeString("RoleName", role.RoleExport);
			writer.WriteAttributeString("IsStarRole", role.IsStarRole.ToString().ToLower());
			writer.WriteAttributeString("CategoryId", role.RolleLtgID.ToString());
			if (role.RoleCategory != null)
			{
				writer.WriteAttributeString("RoleCategory", role.RoleCategory.Name);
			}

			if (castEntries != null)
			{
				foreach (ts_DataBesetzungStdSoli castEntry in castEntries.Where(n => !n.IsPerson1Locked && n.Person1 != null).OrderBy(c => c.BesSort))
				{
					WriteCast(writer, castEntry.Person1, castEntry.BesSort);
				}
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// One DefaultCast element per unlocked person of a basic cast entry, as prepared by
		/// GetBasicCastSoloistExportData.
		/// </summary>
		private static void WriteBasicCast(XmlWriter writer, BasicCastSoloistExportData exportData)
		{
			writer.WriteStartElement("DefaultCast");
			writer.WriteAttributeString("Position", exportData.Position.ToString());
			writer.WriteAttributeString("AlternateNo", exportData.AlternateNo.ToString());
			writer.WriteAttributeString("UnderstudyRank", exportData.UnderstudyRank.ToString());
			writer.WriteAttributeString("PersonId", exportData.Person.PersNr.ToString());
			writer.WriteAttributeString("PersonName", exportData.Person.Nachname);
			writer.WriteAttributeString("PersonFirstname", exportData.Person.Vorname);
			writer.WriteAttributeString("PersonSearchname", exportData.Person.Suchname);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Every caller here passes the entry's BesSort as index.
		/// </summary>
		private static void WriteCast([NotNull] XmlWriter writer, [NotNull] ts_DataPersonal person, int index)
		{
			Requires.NotNull(person, "person");
			writer.WriteStartElement("Cast");
			writer.WriteAttributeString("Position", index.ToString());
			writer.WriteAttributeString("PersonId", person.PersNr.ToString());
			writer.WriteAttributeString("PersonName", person.Nachname);
			writer.WriteAttributeString("PersonFirstname", person.Vorname);
			writer.WriteAttributeString("PersonSearchname", person.Suchname);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Expands one basic cast entry into one record per unlocked person. Item1 of each tuple
		/// becomes AlternateNo and Item2 the person. Position and UnderstudyRank are copied from
		/// the entry, so alternates of one entry share both.
		/// </summary>
		private static IEnumerable<BasicCastSoloistExportData> GetBasicCastSoloistExportData(ts_DataBesetzungStdSoli soliData)
		{
			return soliData.GetUnLockedPersons()
				.Select(person => new BasicCastSoloistExportData
				{
					Person = person.Item2,
					AlternateNo = person.Item1,
					Position = soliData.BesSort,
					UnderstudyRank = soliData.UnderstudyPosition
				});
		}

		/// <summary>
		/// Writes the same role attributes as WriteProductionTeam, but cast entries become
		/// DefaultCast elements carrying alternate and understudy data. A null entry list leaves
		/// the Role element empty.
		/// </summary>
		private static void WriteBasicCastAll(XmlWriter writer, ts_DataBesetzungStd role, [CanBeNull] IEnumerable<ts_DataBesetzungStdSoli> basicCastEntries)
		{
			writer.WriteStartElement("Role");
			writer.WriteAttributeString("Sort", role.Pos.ToString());
			writer.WriteAttributeString("GroupSort", role.Plakat.ToString());
			writer.WriteAttributeString("AlternateGroupSort", role.Leporello.ToString());
			writer.WriteAttributeString("RoleId", role.Rolleid.ToString());
            writer.WriteAttributeString("RoleName", role.RoleExport);
			writer.WriteAttributeString("IsStarRole", role.IsStarRole.ToString().ToLower());
			writer.WriteAttributeString("CategoryId", role.RolleLtgID.ToString());
			if (role.RoleCategory != null)
			{
				writer.WriteAttributeString("RoleCategory", role.RoleCategory.Name);
			}

			if (basicCastEntries != null)
			{
				IEnumerable<BasicCastSoloistExportData> exportData = basicCastEntries.SelectMany(GetBasicCastSoloistExportData);

				foreach (BasicCastSoloistExportData data in exportData)
				{
					WriteBasicCast(writer, data);
				}
			}
			writer.WriteEndElement();
		}

		#endregion

		#region Data Retrival Helpers

		private static ts_DataAuff_C GetActivityData([NotNull] ActivityFilter filter)
		{
			// This changes the caller's filter object; DoExport sets the flag back to true
			// afterwards for the sub-activity query.
			filter.WithSubActivities = false;
			var auffcol = new ts_DataAuff_C(ts_evt.aktConnection, filter);
			// Loads the related data that WriteActivity reads: subscriptions, details, press texts
			// and productions.
			auffcol.LoadAbo();
			auffcol.LoadAuffDetails();
			auffcol.LoadPressetext();
			auffcol.LoadStuecke(true);
			return auffcol;
		}

		#endregion

		#region Helper

		/// <summary>
		/// Starts from all base categories, with cancelled activities included and locked ones
		/// excluded; the extended settings are then applied on top.
		/// </summary>
		[NotNull]
		private static ActivityFilter GetActivityFilter(Zeitraum period, ExtendedFilterSettings extendedFilterSettings)
		{
			var filter = new ActivityFilter(period)
			{
				BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.All,
				WithCanceled = true,
				WithLocked = false
			};

			ExtendedFilterSettingsHelper.ApplySettingsToActivityFilter(filter, extendedFilterSettings);

			return filter;
		}

		private static XmlWriter GetNewWriter(string fileName)
		{
			// Creates the target folder if needed before the file is opened.
			ts_FileTools.EnsureDirectoryExists(Path.GetDirectoryName(fileName));
			return XmlWriter.Create(fileName, new XmlWriterSettings {Indent = true, IndentChars = "    "});
		}

		#endregion

		#region Nested classes

		/// <summary>
		/// Describes the single output format to the export framework: extension "xml", a file
		/// dialog filter from the resources, ID 1 and a fixed description.
		/// </summary>
		[UsedImplicitly]
		private class JalbenoExportFileFormat : ITS_ExportTyp
		{
			public List<string> WriteExportFile(DataSet ds, string exportpath)
			{
				return null;
			}

			public string FileExtention
			{
				get { return "xml"; }
			}

			public string FileFilter
			{
				get { return Resources.JalbenoExportFileFormat_FileFilter; }
			}

			public ProgressBar setProzessBar
			{
				set { }
			}

			public int ID
			{
				get { return 1; }
			}

			public string Description
			{
				get { return "Jalbeno XML Format"; }
			}
		}

		/// <summary>
		/// Container class for basic cast soloist export data.
		/// </summary>
		private struct BasicCastSoloistExportData
		{
			public ts_DataPersonal Person { get; set; }
			/// <summary>
			/// Taken from the entry's BesSort, while AlternateNo is the tuple's Item1 and
			/// UnderstudyRank the entry's UnderstudyPosition.
			/// </summary>
			public int Position { get; set; }
			public int AlternateNo { get; set; }
			public int UnderstudyRank { get; set; }
		}

		#endregion

		/// <summary>
		/// Returns a new array with a new format instance on every call.
		/// </summary>
		public override ITS_ExportTyp[] SupportedExportFormats
		{
			get { return new ITS_ExportTyp[] {new JalbenoExportFileFormat()}; }
		}
	}
}
