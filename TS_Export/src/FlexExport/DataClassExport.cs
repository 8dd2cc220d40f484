/*
 * Builds a multi-table export of performances and their related data according to a stored export
 * plan, then writes it in the format named in the settings. DoExport loads the plan rows for the
 * export and finds each wanted table by the full class name stored in the row's Bemerkung. For
 * each row present, it loads the matching data and adds a table through AddTable, whose columns
 * come from the plan row's column headings. It then links that table to its parent through
 * AddRelation, which reads TableRelationAttribute metadata. BuildActivitySqlFilter turns the
 * distribution-list filter into the SQL that selects the performances the other tables hang off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data;

namespace Jalbeno.Export.FlexExport
{

	using Jalbeno.DataClasses;
	using Jalbeno.DataClasses.Connection;	//TsDBA
	using Jalbeno.DataClasses.Dispo;
	using Jalbeno.DataClasses.Global;
	using Jalbeno.DataClasses.Kontakt;
	using Jalbeno.DataClasses.Personal;
	using Jalbeno.DataClasses.Plan;
	using Jalbeno.DataClasses.Security;

	using Jalbeno.Framework.Extensions;
    using Jalbeno.Framework.Tools;

    using Jalbeno.Export.Forms;
    using Jalbeno.Framework.Forms;


	[ExportPage(typeof(ctrlGeneralSettings), 0)]
	[ExportPage(typeof(ctrlExportData), 10)]
	[ExportPage(typeof(ctrlFilterSettings), 20)]
	[ExportPage(typeof(ctrlFtpSettings), 30)]
	public class DataClassExport : ActivityExportBase
	{
		/// <summary>
		/// Holds the settings of the latest DoExport call; DoExport assigns it first and reads the
		/// plan id, format, path and filter from it.
		/// </summary>
		private ts_DataPlanExport m_dpe;
        /// <summary>
        /// Built once per instance and handed out by SupportedExportFormats; DoExport does not use
        /// this array but asks ExportTypFactory for the format instead.
        /// </summary>
        private readonly ITS_ExportTyp[] m_supportedExportFormats;

		public DataClassExport()
        {
            m_supportedExportFormats = new ITS_ExportTyp[] {
                new DataClassRTFExport(), new DataClassCSVExport(), new DataClassMDBExport(), new DataClassXMLExport(), 
                new DataClassHTMLExport()
            };
        }

        public override ITS_ExportTyp[] SupportedExportFormats
        {
            get { return m_supportedExportFormats; }
        }

		/// <summary>
		/// Adds one relation for every public property of type1 that carries an export-enabled
		/// TableRelationAttribute pointing at type2. No match adds nothing, and several matches add
		/// several relations. On a master attribute, type1's table is side 1 with IDColumn.
		/// Otherwise the sides are swapped, so tab2 becomes Tab1 with RelatedColumn and tab1
		/// becomes Tab2 with IDColumn.
		/// </summary>
		private static void AddRelation(TS_DataClassExport ex, Type type1, Type type2,
			string tab1, string tab2)
		{
			foreach (PropertyInfo pi in type1.GetProperties())
				foreach (TableRelationAttribute tra in pi.GetCustomAttributes(typeof(TableRelationAttribute), false))
					if (tra.ForExport && tra.DataClassType == type2)
					{
						ts_relation rel = new ts_relation();
						if (tra.IsMaster)
						{
							rel.Col1 = tra.IDColumn;
							rel.Col2 = tra.RelatedColumn;
							rel.Tab1 = tab1;
							rel.Tab2 = tab2;
						}
						else
						{
							rel.Col2 = tra.IDColumn;
							rel.Col1 = tra.RelatedColumn;
							rel.Tab2 = tab1;
							rel.Tab1 = tab2;
						}

						ex.Add_Relation(rel);
					}
		}

		/// <summary>
		/// Creates one export item per column defined for the plan row, addressing each by "." plus
		/// its heading against the data array. The table takes the row's Bezeichnung as its name,
		/// and a row without columns yields a table with no items.
		/// </summary>
		private static void AddTable(TS_DataClassExport ex, ts_DataPlan dp, ts_DataClass[] exportData)
		{
			var cols = new ts_DataPlanSpalte_C(ts_evt.aktConnection, dp);
			ExportItem[] items = new ExportItem[cols.Count];

			for (int j = 0; j < cols.Count; j++)
				items[j] = ExportItem.getExportItem("." + cols[j].Ueberschrift, exportData);

			ex.Add_Export_Tabel(new TS_Export_Table(exportData, items, dp.Bezeichnung));
		}

		public override string Name
		{
			get { return "Jalbeno flex"; }
		}

		public override bool IsObsolete
		{
            get { return true; }
		}

		/// <summary>
		/// With null settings nothing is loaded or written, and the returned result keeps its
		/// default file list.
		/// </summary>
		public override ExportResult DoExport(ts_DataPlanExport settings)
		{
			var result = new ExportResult();
			TsDBA db = ts_evt.aktConnection;
			m_dpe = settings;

			if (m_dpe != null ) 
			{
				ITS_ExportTyp typ = ExportTypFactory.CreateTyp(m_dpe.ExportFormat);

				// The export folder is trimmed of surrounding blanks; the export name is taken
				// from the plan's Bezeichnung as is.
				var ex = new TS_DataClassExport(typ, "Auff")
				{
					ExportFolder = m_dpe.ExportPfad.Trim(),
					ExportName = m_dpe.Bezeichnung
				};

				// Uses the first season overlapping the export period, or the null season when
				// none overlaps; only the standard solo cast load uses it.
				var spielzeit = ts_DataSpielzeit_C.GetOverlappingSeasons(settings.ExportPeriod).FirstOrDefault()  
					?? ts_DataSpielzeit_C.GetSeasonNull();

				// Collects person numbers from the cast tables for the person table. If neither
				// cast table is in the plan it stays null, and the person table is skipped.
				Dictionary<int, object>persNr = null;
				// The plan id is concatenated into the SQL condition that selects this export's
				// plan rows.
				var dpc = new ts_DataPlan_C(db, "PlanExportID = " + m_dpe.PlanExportID);
				

				// Every data table depends on the performance row. Without it, only the two
				// information tables below reach the data set. Where a class name appears in
				// several rows, only the first row is used.
				var auff_dp = dpc.Where(i => i.Bemerkung == "Jalbeno.DataClasses.Dispo.ts_DataAuff").ToArray();
				if (auff_dp.Length > 0)
				{
					string aus = BuildActivitySqlFilter(m_dpe.Filter);
					var auff = new ts_DataAuff_C(ts_evt.aktConnection, settings.ExportPeriod, aus);

					auff.LoadAuffDetails();
					var AuffArr = auff.ToArray();

					AddTable(ex, auff_dp[0], AuffArr);

					//Presstext
					var ptt_dp = dpc.Where(i => i.Bemerkung == "Jalbeno.DataClasses.Dispo.ts_DataPressetext").ToArray();
					if (ptt_dp.Length > 0)
					{
						AddTable(ex, ptt_dp[0], auff.LoadPressetext().ToArray());
						AddRelation(ex, typeof(ts_DataAuff), typeof(ts_DataPressetext), auff_dp[0].Bezeichnung, ptt_dp[0].Bezeichnung);
					}

					//Produktion
					var stk_dp = dpc.Where(i => i.Bemerkung == "Jalbeno.DataClasses.Dispo.ts_DataStueck").ToArray();
					if (stk_dp.Length > 0)
					{
						// Loads the productions of the loaded performances.
						var stk = auff.LoadStuecke(true);
						// Adds the child productions of production parts whose child differs from
						// the parent. Union drops children that are already in the production
						// list.
						var stoi = new ts_DataStueckeTeil_C(ts_evt.aktConnection, stk)
							.Where(s => s.ParentProductionId != s.ChildProductionId)
							.Select(s => s.ChildProduction)
							.Distinct();
						AddTable(ex, stk_dp[0], stk.Union(stoi).ToArray());
						AddRelation(ex, typeof(ts_DataAuff), typeof(ts_DataStueck), auff_dp[0].Bezeichnung, stk_dp[0].Bezeichnung);
						// Name of the production table, used as the parent side of the next four
						// relations.
						string stkTabName = stk_dp[0].Bezeichnung;

						//Soli
						var stdSoli_dp = dpc.Where(i => i.Bemerkung == "Jalbeno.DataClasses.Dispo.ts_DataBesetzungStdSoli").ToArray();
						if (stdSoli_dp.Length > 0)
						{
							// Published standard solo casts for the chosen season; their four
							// person slots are passed to DictArray one after another.
							var garlator = auff.GetBesetzungStd(spielzeit).Where(n => n.Publish).ToArray();
							// Each call is handed the dictionary returned by the previous one, and
							// its result replaces persNr.
							persNr = garlator.DictArray(b => b.PersNr1, true, persNr);
							persNr = garlator.DictArray(b => b.PersNr2, true, persNr);
							persNr = garlator.DictArray(b => b.PersNr3, true, persNr);
							persNr = garlator.DictArray(b => b.PersNr4, true, persNr);
							AddTable(ex, stdSoli_dp[0], garlator);
							AddRelation(ex, typeof(ts_DataStueck), typeof(ts_DataBesetzungStdSoli), stkTabName, stdSoli_dp[0].Bezeichnung);
						}

						//Rollen
						var stdRolle_dp = dpc.Where(i => i.Bemerkung == "Jalbeno.DataClasses.Dispo.ts_DataBesetzungStd").ToArray();
						if (stdRolle_dp.Length > 0)
						{
							// Roles are loaded only for groups of the Activity module, and only
							// published roles are kept; duplicates are removed before export.
							var bs = stk.LoadRoles(ts_evt.BasicCache.GetData_C<ts_DataGroup_C>(ts_BasicData.DataGroup)
								.Where(n => n.Modul == ts_Module.Activity)).Where(n => n.Publish);
							AddTable(ex, stdRolle_dp[0], bs.Distinct().ToArray());
							AddRelation(ex, typeof(ts_DataStueck), typeof(ts_DataBesetzungStd), stkTabName, stdRolle_dp[0].Bezeichnung);
						}

						//Aufführungsart
						var typ_dp = dpc.Where(i => i.Bemerkung == "Jalbeno.DataClasses.Dispo.ts_DataTyp").ToArray();
						if (typ_dp.Length > 0)
						{
							// Only performance types flagged with Arbeitszeit are exported.
							AddTable(ex, typ_dp[0], ts_evt.BasicCache.GetData_C<ts_DataTyp_C>(ts_BasicData.DataAufTyp).Where(n => n.WorkTyp.IsFlaggedWith(ts_DataTyp.WorkTyps.Arbeitszeit)).ToArray());
							AddRelation(ex, typeof(ts_DataStueck), typeof(ts_DataTyp), stkTabName, typ_dp[0].Bezeichnung);

							string typTabName = typ_dp[0].Bezeichnung;

							//Sparte
							var spa_dp = dpc.Where(i => i.Bemerkung == "Jalbeno.DataClasses.Dispo.ts_DataSparte").ToArray();
							// The division table is nested under the type table, so it is exported
							// only when the plan also contains the type row.
							if (spa_dp.Length > 0)
							{
								AddTable(ex, spa_dp[0], ts_evt.BasicCache.GetData_C<ts_DataSparte_C>(ts_BasicData.DataSparte).ToArray());
								AddRelation(ex, typeof(ts_DataTyp), typeof(ts_DataSparte), typTabName, spa_dp[0].Bezeichnung);
							}
						}

						//Gruppen
						var grp_dp = dpc.Where(i => i.Bemerkung == "Jalbeno.DataClasses.Security.ts_DataGroup").ToArray();
						if (grp_dp.Length > 0)
						{
							// All cached groups are exported, not only those used by the loaded
							// productions.
							AddTable(ex, grp_dp[0], ts_evt.BasicCache.GetData_C<ts_DataGroup_C>(ts_BasicData.DataGroup).ToArray());
							AddRelation(ex, typeof(ts_DataStueck), typeof(ts_DataGroup), stkTabName, grp_dp[0].Bezeichnung);
						}
					}
					
					//Bühne
					var bue_dp = dpc.Where(i => i.Bemerkung == "Jalbeno.DataClasses.Dispo.ts_DataBuehne").ToArray();
					if (bue_dp.Length > 0)
					{
						AddTable(ex, bue_dp[0], auff.GetBuehnen().ToArray());
    					AddRelation(ex, typeof(ts_DataAuff), typeof(ts_DataBuehne), auff_dp[0].Bezeichnung, bue_dp[0].Bezeichnung);
					}

					//Abo
					var abo_dp = dpc.Where(i => i.Bemerkung == "Jalbeno.DataClasses.Dispo.ts_DataAbo_Auff").ToArray();
					if (abo_dp.Length > 0)
					{
						// Subscription assignments are loaded for the performance collection; the
						// subscription ring table below is nested under them.
						var abo = new ts_DataAbo_Auff_C(ts_evt.aktConnection, auff);
						AddTable(ex, abo_dp[0], abo.ToArray());
						AddRelation(ex, typeof(ts_DataAuff), typeof(ts_DataAbo_Auff), auff_dp[0].Bezeichnung, abo_dp[0].Bezeichnung);

						string aboTabName = abo_dp[0].Bezeichnung;

						var ring_dp = dpc.Where(i => i.Bemerkung == "Jalbeno.DataClasses.Dispo.ts_DataAbo").ToArray();
						if (ring_dp.Length > 0)
						{
							AddTable(ex, ring_dp[0], abo.LoadAboRing().ToArray());
							AddRelation(ex, typeof(ts_DataAbo_Auff), typeof(ts_DataAbo), aboTabName, ring_dp[0].Bezeichnung);
						}
					}

					//Besetzung
					var garlator_dp = dpc.Where(i => i.Bemerkung == "Jalbeno.DataClasses.Dispo.ts_DataBesetzung").ToArray();
					// casts refers to the same array, so the cast status table further down
					// requires the cast row to be in the plan.
					var casts = garlator_dp;
					if (garlator_dp.Length > 0)
					{
						// Cast entries are limited by CastExportPeriod, which is separate from
						// ExportPeriod, and only published entries are kept.
						var castPeriod = settings.CastExportPeriod;
						var garlator = auff.GetBesetzungRapport(true)
								.Where(b => b.Publish && castPeriod.ContainsDate(b.Datum))
								.ToArray();
						persNr = garlator.DictArray(b => b.PersNr, true, persNr);
						AddTable(ex, garlator_dp[0], garlator);
						AddRelation(ex, typeof(ts_DataAuff), typeof(ts_DataBesetzung), auff_dp[0].Bezeichnung, garlator_dp[0].Bezeichnung);
					}

					//BesetzungStatus
					var bss_dp = dpc.Where(i => i.Bemerkung == "Jalbeno.DataClasses.Dispo.ts_DataCastStatus").ToArray();
					if (bss_dp.Length > 0 && casts.Length > 0)
					{
						AddTable(ex, bss_dp[0], ts_evt.BasicCache.GetData_C<ts_DataCastStatus_C>(ts_BasicData.DataBesetzungStatus).ToArray());
						AddRelation(ex, typeof(ts_DataBesetzung), typeof(ts_DataCastStatus), casts[0].Bezeichnung, bss_dp[0].Bezeichnung);
					}

					//Preis
					var pre_dp = dpc.Where(i => i.Bemerkung == "Jalbeno.DataClasses.Dispo.ts_DataPreise").ToArray();
					if (pre_dp.Length > 0)
					{
						// Prices are loaded for the whole export period, independent of the
						// performance filter.
						AddTable(ex, pre_dp[0], new ts_DataPreise_C(db, settings.ExportPeriod.Start, settings.ExportPeriod.End).ToArray());
						AddRelation(ex, typeof(ts_DataAuff), typeof(ts_DataPreise), auff_dp[0].Bezeichnung, pre_dp[0].Bezeichnung);
					}

					//Auffuehrungsverkaufsart
					var ato_dp = dpc.Where(i => i.Bemerkung == "Jalbeno.DataClasses.Dispo.ts_DataAuffTyp").ToArray();
					if (ato_dp.Length > 0)
					{
						// Only sale types with a category value of zero or below are exported.
						AddTable(ex, ato_dp[0], ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.DataVerkaufsart).Where(n => (int)n.Category <= 0).ToArray());
						AddRelation(ex, typeof(ts_DataAuff), typeof(ts_DataAuffTyp), auff_dp[0].Bezeichnung, ato_dp[0].Bezeichnung);
					}

					//Person
					var psn_dp = dpc.Where(i => i.Bemerkung == "Jalbeno.DataClasses.Personal.ts_DataPersonal").ToArray();
					// The person table is not linked to any other table here; only its contact
					// categories get a relation.
					if (psn_dp.Length > 0 && persNr != null)
					{
						var iPersNr = new int[persNr.Keys.Count];
						string tablName = psn_dp[0].Bezeichnung;
						persNr.Keys.CopyTo(iPersNr, 0);
						// Person numbers 12 and 40 give "12,40", so the query keeps persons marked
						// InWeb in AbPersP plus every collected person.
						string strPersNr = iPersNr.JoinToString(",", n => n.ToString(), "-1");

						var pf = new PersonFilter
						{
							Where = "PersNr IN (SELECT Pnr FROM AbPersP WHERE InWeb <> 0) " +
									" OR  PersNr in (" + strPersNr + ")"
						};

						AddTable(ex, psn_dp[0], new ts_DataPersonal_C(db, pf).ToArray());

						//Person contact category
						var poc_dp = dpc.Where(i => i.Bemerkung == "Jalbeno.DataClasses.Personal.ts_DataContactCategory").ToArray();
						if (poc_dp.Length > 0)
						{
							AddTable(ex, poc_dp[0], ts_evt.BasicCache.GetData_C<ts_DataContactCategory_C>(ts_BasicData.DataPersonalKontakt).ToArray());
							AddRelation(ex, typeof(ts_DataPersonal), typeof(ts_DataContactCategory), tablName, poc_dp[0].Bezeichnung);
						}
					}
				}

				// Builds the data set from the added tables; the information tables are added to
				// DS afterwards and must come after this call.
				ex.MakeExportDataSet();


				//Infos
				DataTable dt = new DataTable("ExportInformation");

				// One-row table holding the export time and the exporting user, both as strings.
				DataColumn colExportDatum = new DataColumn("ExportDatum", typeof(string));
				dt.Columns.Add(colExportDatum);

				DataColumn colExportBenutzer = new DataColumn("ExportBenutzer", typeof(string));
				dt.Columns.Add(colExportBenutzer);

				DataRow rowInfo = dt.NewRow();
				// The time is formatted with the current culture's default format.
				rowInfo["ExportDatum"] = DateTime.Now.ToString();
				rowInfo["ExportBenutzer"] = ts_evt.Security.User;
				dt.Rows.Add(rowInfo);
				ex.DS.Tables.Add(dt);

				//Export Settings
				dt = new DataTable("ExportEinstellungen");
				// The column and row variables are reused for the settings table, which holds the
				// export period's start and end.
				colExportDatum = new DataColumn("SpielplanVon", typeof(string));
				dt.Columns.Add(colExportDatum);

				colExportBenutzer = new DataColumn("SpielplanBis", typeof(string));
				dt.Columns.Add(colExportBenutzer);

				rowInfo = dt.NewRow();
				// Short date strings depend on the current culture.
				rowInfo["SpielplanVon"] = settings.ExportPeriod.Start.ToShortDateString();
				rowInfo["SpielplanBis"] = settings.ExportPeriod.End.ToShortDateString();
				dt.Rows.Add(rowInfo);
				ex.DS.Tables.Add(dt);

				// Name and namespace are set on the data set before writing, so formats that use
				// them see these values.
				ex.DS.DataSetName = "TheaDispoExport";
				ex.DS.Namespace = "jalbeno";
				var files = ex.WriteExportFile();
				// A null file list from the writer becomes an empty array.
				result.ExportedFiles = files == null ? new string[]{} : files.ToArray();
			}

			return result;
		}

		/// <summary>
		/// The base condition keeps only rows with katNr at most 0 that are neither blocked nor
		/// excluded from print, treating null flags as 0. The performance clause from the
		/// distribution filter is appended with AND. If the filter sets no value for
		/// "Aufführg.Status", a status range of 0 to 99 or null is added. With no distribution
		/// list, the result is the base condition plus that status clause.
		/// </summary>
		public static string BuildActivitySqlFilter(ts_DataVerteiler verteiler)
		{
			var sqlFilter = "katNr<=0 AND (Gesperrt=0 OR Gesperrt IS NULL) AND (KeinDruck=0 OR KeinDruck IS NULL)";

			var filter = GetFilterFromVerteiler(verteiler);
			bool containsStatusFilter = filter != null && !string.IsNullOrEmpty(filter.GetColumnValues("ts_DataAuff", "Aufführg.Status"));


			if (filter != null && filter.Count > 0)
			{
				var sqlStringTable = filter.BuildSQLStatements();
				// Only the statement built for ts_DataAuff is used; statements for other classes
				// are ignored.
				if (sqlStringTable.Contains("ts_DataAuff"))
					sqlFilter = sqlFilter.Add(sqlStringTable["ts_DataAuff"].ToString(), " AND ");
			}

			if (!containsStatusFilter)
			{
				sqlFilter = sqlFilter.Add("((Status>=0 AND Status <100) OR Status IS NULL)", " AND ");
			}
   
			return sqlFilter;
		}

		/// <summary>
		/// Returns null for a null list. Otherwise it returns a filter named after the list, with
		/// one AddFilterValues call for each stored field of the list.
		/// </summary>
		public static ts_DataFilter GetFilterFromVerteiler(ts_DataVerteiler verteiler)
		{
			if (verteiler == null) return null;

			var filter = new ts_DataFilter(verteiler.Verteilername);
			var vf = new ts_DataVerteilerFeld_C(verteiler.VerteilerID);

			vf.ForEach(f => filter.AddFilterValues(f.ControlContainerName, f.ObjectName, f.TextBoxValue));

			return filter;
		}

		public override string Version
		{
			get { return "1.0"; }
		}

		public override string Revision
		{
			get { return "1"; }
		}
	}
}
