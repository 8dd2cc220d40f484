/*
 * Builds an address plan as a printable document: a page template, a header text and a table whose
 * columns come from the plan's column list. The table is filled along one of three paths chosen by
 * the plan's cast selection. Production and cast lists use role-person data that is grouped and
 * ordered in memory. Production team and season lists use a person collection with per-person
 * group headers. Contract lists use a sorted contract list with person and contract-type headers.
 * Every data row is built by the plan service from each column's content, and each row raises
 * ProgressChanged; CreateDocument is the public entry point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using Jalbeno.Core;
using Jalbeno.Core.DataModel;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.PlanGenerator;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Kontakt.Addressplan
{
	[UsedImplicitly]
	public class AddressPlanGenerator
	{
		[NotNull]
		readonly IPlanService m_planService;
		[NotNull]
		readonly IPlanGeneratorExtender m_extender;

		/// <summary>
		/// Base cell format for the current document, set in CreateDocument from the plan. AddRow,
		/// the header builders and CreateGroupHeader all read or clone it, so they must only run
		/// after CreateDocument has assigned it; on null, Clone throws NullReferenceException.
		/// </summary>
		TsFormat m_baseFormat;

		/// <summary>
		/// Raised once per data row through OnProgressChanged, carrying a completion percentage.
		/// </summary>
		public event StatusChangedEventHandler ProgressChanged;

		public AddressPlanGenerator ([NotNull] IPlanService planService)
		{
			m_planService = planService;
			// The extender is resolved by name from the container and handed to every
			// CreateElement call in AddRow.
			m_extender = Dependency.Resolve<IPlanGeneratorExtender>("AddressPlanExtender");
			Requires.NotNull(m_extender, "extender");
		}

		/// <summary>
		/// Each key is also used as the group header caption in FillTableForProduction. Example:
		/// last names "Meier", "Müller" and "" give keys "M", "M" and "", so two groups. None
		/// yields a single group keyed "". GroupBy emits groups in order of first appearance, not
		/// sorted by key.
		/// </summary>
		static IEnumerable<IGrouping<string, RolePersonConverterData>> GetGroupedPersons (ts_DataAddressPlan plan, IEnumerable<RolePersonConverterData> list)
		{
			IEnumerable<IGrouping<string, RolePersonConverterData>> grouping = null;
			switch (plan.Grouping) {
				case ts_DataAddressPlan.GroupingEnum.Category:
					grouping = list.GroupBy (aa => aa.Person.ContactCategory.ContactCategoryName);
					break;
				case ts_DataAddressPlan.GroupingEnum.SortCategory:
					grouping = list.GroupBy (aa => aa.Person.ContactCategory.Sort.ToString());
					break;
				case ts_DataAddressPlan.GroupingEnum.FirstLetterOfLastName:
					grouping = list.GroupBy (aa => aa.Person.Nachname.Length > 0 ? aa.Person.Nachname[0].ToString() : string.Empty);
					break;
				case ts_DataAddressPlan.GroupingEnum.None:
				default:
					grouping = list.GroupBy (aa => string.Empty);
					break;
			}
			return grouping;
		}

		IEnumerable<RolePersonConverterData> GetOrderedPersons (PlanFilter filter, IEnumerable<RolePersonConverterData> group)
		{
			// The OrderBy on a constant key only creates an ordered sequence so every configured
			// sorting can be chained with ThenBy. OrderBy is stable, so with no sortings the group
			// keeps its original order. Sort values not listed below, such as Contractsort, are
			// ignored here.
			var persons = group.ToList().OrderBy (aa => string.Empty);
			foreach (var sorting in filter.Plan.Settings.Sortings) {
				switch (sorting) {
					case PersonFilter.SortBy.Lastname:
						persons = persons.ThenBy (aa => aa.Person.Nachname);
						break;
					case PersonFilter.SortBy.Searchname:
						persons = persons.ThenBy (aa => aa.Person.Suchname);
						break;
					case PersonFilter.SortBy.Category:
						persons = persons.ThenBy (aa => aa.Person.ContactCategory.Name);
						break;
					case PersonFilter.SortBy.SortCategory:
						persons = persons.ThenBy (aa => aa.Person.ContactCategory.Sort);
						break;
					case PersonFilter.SortBy.Sex:
						// IsMale is nullable. The default comparer puts null first, so unknown
						// comes before false and false comes before true.
						persons = persons.ThenBy (aa => aa.Person.DataAnrede.IsMale);
						break;
					case PersonFilter.SortBy.Birthday:
						persons = persons.ThenBy (aa => aa.Person.Birthday);
						break;
					case PersonFilter.SortBy.Characters:
						persons = persons.ThenBy (aa => aa.Role.Leporello);
						break;
					case PersonFilter.SortBy.Plakat:
						persons = persons.ThenBy (aa => aa.Role.Plakat);
						break;
					case PersonFilter.SortBy.Role:
						persons = persons.ThenBy (aa => aa.Role.Rolle);
						break;
					case PersonFilter.SortBy.Position:
						persons = persons.ThenBy (aa => aa.Role.Pos);
						break;
				}
			}

			return persons;
		}

		public TsDocument CreateDocument (PlanFilter filter, PersonFilter personFilter)
		{
			// The template is created before the column check, so a plan without columns still
			// returns a page-configured document with a footer, but with no header and no table.
			var doc = CreateDocumentTemplate (filter.Plan);

			if (filter.Plan.PlanCols.Count <= 0) {
				return doc;
			}

			// Must be assigned before the header elements and the table are built, because both
			// clone this format.
			m_baseFormat = CreateDefFormat (filter.Plan);
			doc.Elements.AddRange (CreateHeaderElements (doc, filter));

			var tableElement = CreateTable (doc, filter.Plan);
			doc.Elements.Add (tableElement);
			// The table is added to the document first and filled afterwards; filling changes the
			// same instance.
			FillTable (tableElement, filter, personFilter);

			return doc;
		}

		[UsedImplicitly]
		void FillTable (TableElement table, PlanFilter filter, PersonFilter personFilter)
		{
			// FormatTable clears all rows, so the row added next is the first row, matching
			// HeaderRowCount = 1 set in CreateTable.
			FormatTable (table, filter.Plan);
			AddHeaderRow (table, filter.Plan);

			// Production and Cast share one path. A selection value not listed here leaves the
			// table with only its header row.
			switch (filter.Plan.FilterProductionteam) {
				case ts_DataAddressPlan.CastSelection.Production:
				case ts_DataAddressPlan.CastSelection.Cast:
					FillTableForProduction (filter, table, personFilter);
					break;
				case ts_DataAddressPlan.CastSelection.ProducationTeam:
					FillTable (table, filter, personFilter, false);
					break;
				case ts_DataAddressPlan.CastSelection.Season:
					FillTable (table, filter, personFilter, true);
					break;
				case ts_DataAddressPlan.CastSelection.Contracts:
					FillTableContractBased (table, filter, personFilter);
					break;
			}
		}

		void FillTableContractBased (TableElement table, PlanFilter filter, PersonFilter personFilter)
		{
			// The list comes back already deduplicated (if configured) and sorted, so that rows
			// sharing a group key are adjacent.
			var persons = GetContractsSorts (filter, personFilter);

			var converterContact = new ContractConverter (persons);
			int i = 0;
			while (converterContact.MoveNext()) {
				// i is kept in step with the converter, so persons[i] is taken as the contract
				// behind the current row. The percentage is integer division done before i is
				// incremented: with 8 contracts the rows report 0, 12, 25 and so on up to 87,
				// never 100.
				CheckContractGroupHeader (persons, persons[i], table, filter);
				AddRow (table, converterContact, string.Empty, i * 100 / persons.Count, filter.Plan);
				i++;
			}
		}

		/// <summary>
		/// The grouping is looked up from the cast selection and the grouping kind. The as-cast
		/// yields null, and nothing is written, when that grouping does not work on persons.
		/// GroupFunc compares the previous person (null for the first row) with the current one to
		/// decide whether a new group starts.
		/// </summary>
		void CheckForPersonBasedGroupHeader (ts_DataPersonal oldPerson, ts_DataPersonal currentPerson, IEnumerable<ts_DataPersonal> allPersons, TableElement table, PlanFilter filter)
		{
			var grouping = AddressPlanGrouping.GetAddressPlanGrouping (filter.Plan.FilterProductionteam, filter.Plan.Grouping) as AddressPlanGrouping<ts_DataPersonal>;
			if (grouping != null) {
				//Case Person
				var group = grouping.GroupFunc (oldPerson, currentPerson);
				if (group) {
					//Header where you can have a specific text
					var headerCaption = grouping.GroupHeaderFunc (currentPerson, allPersons);

					CreateGroupHeader (headerCaption, table);
				}
			}
		}

		void CheckContractGroupHeader (IList<ts_DataPersContract> contracts, ts_DataPersContract currentContract, TableElement table, PlanFilter filter)
		{
			ts_DataPersContract oldContract = null;
			// The predecessor is found by position; the first contract has pos 0, so oldContract
			// stays null.
			int pos = contracts.IndexOf (currentContract);
			if (pos > 0) {
				oldContract = contracts[pos - 1];
			}

			var allPersons = contracts.Select (c => c.Person);
			//Check for every grouping
			//Case Person
			CheckForPersonBasedGroupHeader (oldContract == null ? null : oldContract.Person, currentContract.Person, allPersons, table, filter);

			var grouping = AddressPlanGrouping.GetAddressPlanGrouping (filter.Plan.FilterProductionteam, filter.Plan.Grouping) as AddressPlanGrouping<ts_DataPersContract>;
			if (grouping != null) {
				//Header by contract Type
				var group = grouping.GroupFunc (oldContract, currentContract);
				if (group) {
					// A contract-type header is written when there is no previous contract, when
					// the previous one lacks a ContractPerso, when only the previous one has one,
					// or when both have one but their DienstplanArten differ under !=. Example:
					// previous and current both lack a ContractPerso, which gives a header with an
					// empty caption. The GroupHeaderFunc caption follows below it, so one row can
					// get two header rows.
					if (oldContract == null || !(oldContract.HasContractPerso) || (oldContract.HasContractPerso && (!currentContract.HasContractPerso)
						|| (oldContract.HasContractPerso && currentContract.HasContractPerso && oldContract.ContractPerso.Arbeitsbereich.DienstplanArten !=
						currentContract.ContractPerso.Arbeitsbereich.DienstplanArten))) {
						if (currentContract.HasContractPerso) {
							CreateGroupHeader (currentContract.ContractPerso.Arbeitsbereich.DienstplanArten.ShortName, table);
						}
						else {
							CreateGroupHeader (string.Empty, table);
						}
					}
					//Header where you can have a specific text
					var headerCaption = grouping.GroupHeaderFunc (currentContract, contracts);

					CreateGroupHeader (headerCaption, table);
				}
			}
		}


		IList<ts_DataPersContract> GetContractsSorts (PlanFilter filter, PersonFilter personFilter)
		{
			//Prepare Person Filter
			var f = CreateContractFilter (filter, personFilter);
			// Loads the contracts that match the filter over the global connection.
			var contractsTemp = new ts_DataPersContract_C (ts_evt.aktConnection, f);
			//Load the person
			//Load the address
			//Load the com entries
			var loadPersons = contractsTemp.LoadPersonen();
			loadPersons.LoadAddressById();
			loadPersons.LoadKomById();

			IEnumerable<ts_DataPersContract> contracts = contractsTemp;
			// GroupBy keeps the first contract per person in load order. This happens before
			// sorting, so which contract survives depends on load order, not on the sort below.
			if (filter.NoDoublePersonInContractList) {
				//Distinct person
				contracts = contracts.GroupBy (n => n.Person).Select (n => n.First());
			}

			// Ordering for Grouping
			IOrderedEnumerable<ts_DataPersContract> sortedPersons;
			// The primary order follows the grouping so equal group keys end up adjacent, which
			// the previous/current comparisons in CheckContractGroupHeader rely on.
			// FirstLetterOfLastName sorts by the whole last name, which also keeps equal first
			// letters together. Under ContractType, contracts without a ContractPerso get an empty
			// name and -100, so they sort first.
			switch (filter.Plan.Grouping) {
				case ts_DataAddressPlan.GroupingEnum.Category:
					sortedPersons = contracts.OrderBy (a => a.Person.ContactCategory.ContactCategoryName);
					break;
				case ts_DataAddressPlan.GroupingEnum.SortCategory:
					sortedPersons = contracts.OrderBy (a => a.Person.ContactCategory.Sort);
					break;
				case ts_DataAddressPlan.GroupingEnum.FirstLetterOfLastName:
					sortedPersons = contracts.OrderBy (a => a.Person.Nachname);
					break;
				case ts_DataAddressPlan.GroupingEnum.ContractType:
					sortedPersons = contracts.OrderBy (a => a.HasContractPerso ? a.ContractPerso.Arbeitsbereich.DienstplanArten.ShortName : string.Empty);
					sortedPersons = sortedPersons.ThenBy (a => a.HasContractPerso ? a.ContractPerso.Arbeitsbereich.Sort : -100);
					sortedPersons = sortedPersons.ThenBy (a => a.HasContractPerso ? a.ContractPerso.Arbeitsbereich.Bezeichnung : string.Empty);
					sortedPersons = sortedPersons.ThenBy (a => a.HasContractPerso ? a.ContractPerso.Arbeitsbereich.ArbeitsbereichId : -100);
					break;
				case ts_DataAddressPlan.GroupingEnum.None:
				default:
					sortedPersons = contracts.OrderBy (a => string.Empty);
					break;
			}

			// Configured sortings are appended only as tie-breakers after the grouping order.
			// Values not listed here, such as Role or Characters, are ignored. Sex here sorts by
			// GeschlechtMW, not IsMale as in the production path.
			foreach (var sorting in filter.Plan.Settings.Sortings) {
				switch (sorting) {
					case PersonFilter.SortBy.Lastname:
						sortedPersons = sortedPersons.ThenBy (a => a.Person.Nachname);
						break;
					case PersonFilter.SortBy.Searchname:
						sortedPersons = sortedPersons.ThenBy (a => a.Person.Suchname);
						break;
					case PersonFilter.SortBy.Category:
						sortedPersons = sortedPersons.ThenBy (a => a.Person.ContactCategory.ContactCategoryName);
						break;
					case PersonFilter.SortBy.SortCategory:
						sortedPersons = sortedPersons.ThenBy (a => a.Person.ContactCategory.Sort);
						break;
					case PersonFilter.SortBy.Sex:
						sortedPersons = sortedPersons.ThenBy (a => a.Person.GeschlechtMW);
						break;
					case PersonFilter.SortBy.Birthday:
						sortedPersons = sortedPersons.ThenBy (a => a.Person.Birthday);
						break;
					case PersonFilter.SortBy.Contractsort:
						sortedPersons = sortedPersons.ThenBy (a => a.SortKey);
						break;
				}
			}


			// Materialised so the caller can index into it and use IndexOf without the query
			// running again.
			return sortedPersons.ToList();
		}

		void FillTableForProduction (PlanFilter filter, TableElement table, PersonFilter personFilter)
		{
			// Without a production only the header row remains.
			if (filter.Production == null) {
				return;
			}
			// This overwrites the caller's filter.Season. The replacement is what GetPersons
			// passes on to the cast filter and what CreateHeaderElements shows.
			if (!ts_evt.BesetzungNachSPZ || filter.Season == null) {
				filter.Season = ts_DataSpielzeit_C.GetSeasonNull();
			}

			var persons = GetPersons (filter, personFilter);

			var grouping = GetGroupedPersons (filter.Plan, persons);

			// Progress counts all persons across all groups. cnt is incremented before dividing,
			// so 4 persons report 25, 50, 75 and 100. With no persons there are no groups, so the
			// division never runs.
			int personCount = persons.Count;
			int cnt = 0;
			foreach (var group in grouping) {
				var groupList = GetOrderedPersons (filter, group).ToList();
				// With grouping None, the single empty-keyed group gets no header row.
				if (filter.Plan.Grouping != ts_DataAddressPlan.GroupingEnum.None) {

					CreateGroupHeader (group.Key, table);
				}
				var converterContact = new RolePersonConverter (groupList);
				// Passes the plan's HideSecretComEntries setting to the converter by key.
				converterContact.SettingsDictionary = new Dictionary<string, object>()
				{
					{ "HideSecretComEntries", filter.Plan.Settings.HideSecretComEntries }
				};

				while (converterContact.MoveNext()) {
					cnt++;
					int perc = cnt * 100 / personCount;
					AddRow (table, converterContact, group.Key, perc, filter.Plan);
				}
			}
		}

		void FillTable (TableElement table, PlanFilter filter, PersonFilter personFilter, bool withSeason)
		{
			// These flags are set on the caller's PersonFilter and are not reset when withSeason
			// is false. PreLoad is set on every call.
			if (withSeason) {
				personFilter.CastInPeriod = true;
				personFilter.ProductionTeamInPeriod = true;
			}
			personFilter.PreLoad = true;
			var persons = new ts_DataPersonal_C (ts_evt.aktConnection, personFilter);
			// Birthdays are loaded only when the person filter's own Sort asks for them, not the
			// plan's sortings.
			if (personFilter.Sort.Contains (PersonFilter.SortBy.Birthday)) {
				persons.LoadBirthdays();
			}

			var converterContact = new ContactConverter (persons);
			converterContact.SettingsDictionary = new Dictionary<string, object>()
			{
				{ "HideSecretComEntries", filter.Plan.Settings.HideSecretComEntries }
			};
			int cnt = 0;
			while (converterContact.MoveNext()) {
				// cnt tracks the converter position, so persons[cnt] is the person for this row.
				// The header check runs before AddRow so the header sits above a group's first
				// row. The percentage uses floating point: 1 of 3 gives 33, and the last row gives
				// 100.
				CheckForGroupHeaderAndCreate (persons.ToList(), persons[cnt], table, filter);
				cnt++;
				AddRow (table, converterContact, string.Empty, (int)(cnt * 100.0 / persons.Count), filter.Plan);
			}
		}

		/// <summary>
		/// Adds one row for the converter's current item; the row has PlanCols.Count cells because
		/// CreateTable sized the table from the same list. Each non-null content of a column is
		/// wrapped in a PlanContent and passed to the plan service. The service builds an element
		/// against the current item, and a null result adds nothing to the cell.
		/// </summary>
		void AddRow<T> (TableElement table, IConverter<T> converterContact, string infoText, int percent, ts_DataAddressPlan plan)
		{
			var row = table.AddNewRow();
			for (int i = 0; i < plan.PlanCols.Count; i++) {
				row.Cells[i].Format = m_baseFormat;
				var displays = plan.PlanCols[i].Content;
				foreach (var content in displays) {
					if (content == null) {
						continue;
					}

					PlanContent planContent = new PlanContent
						                          {
							                          CharsNotContentAddicted = false,
							                          ContentFormat = content.Composite,
							                          ContentSettings = content.ConverterSettings,
							                          ContentPath = content.ContentPath,
							                          FontInfo = content.Settings.FontInfo,
							                          Conditions = new List<Jalbeno.Framework.Conditions.ICondition>(),
							                          LayoutSettings = new PlanLayoutSettings()
						                          };

					var element = m_planService.CreateElement (planContent, converterContact, table.Doc, m_extender, plan);
					if (element != null) {
						row.Cells[i].ChildElements.Add (element);
					}
				}
			}

			OnProgressChanged (percent, string.Empty);
		}

		/// <summary>
		/// The predecessor is found by position in the list; the first person gets null.
		/// </summary>
		void CheckForGroupHeaderAndCreate (List<ts_DataPersonal> persons, ts_DataPersonal currentPerson, TableElement table, PlanFilter filter)
		{
			ts_DataPersonal oldPerson = null;
			int pos = persons.IndexOf (currentPerson);
			if (pos > 0) {
				oldPerson = persons[pos - 1];
			}

			//Check for every grouping
			//Case Person
			CheckForPersonBasedGroupHeader (oldPerson, currentPerson, persons, table, filter);
		}

		/// <summary>
		/// Writes a single-cell header row: the caption cell spans all columns and uses a clone of
		/// the base format, so the grey background does not change m_baseFormat.
		/// </summary>
		void CreateGroupHeader (string caption, TableElement table)
		{
			var row = table.AddNewRow();
			row.Cells[0].Text = caption;
			row.Cells[0].ColSpan = row.Cells.Count;
			row.Cells[0].Format = m_baseFormat.Clone();
			row.Cells[0].Format.BackColor = Color.FromKnownColor (KnownColor.Gainsboro);
		}

		/// <summary>
		/// Column widths are set here from the plan. Each caption cell uses the plan's font family
		/// at that column's font size.
		/// </summary>
		void AddHeaderRow (TableElement table, ts_DataAddressPlan plan)
		{
			var row = table.AddNewRow();
			row.Format = m_baseFormat.Clone (Color.Gainsboro);

			for (int i = 0; i < plan.PlanCols.Count; i++) {
				table.Cols[i].ColWidth = plan.PlanCols[i].Width;
				var hc = row.Cells[i];
				hc.Text = plan.PlanCols[i].ColumnCaption;
				hc.Format = row.Format.Clone();
				hc.Format.Font = new Font (plan.Font.FontFamily, plan.PlanCols[i].FontSize);
            }
		}

		/// <summary>
		/// The header text is the plan's Header template evaluated against the filter values; a
		/// missing period falls back to BaseDatePeriod. The font is set to size 16 on a clone,
		/// leaving the base format unchanged.
		/// </summary>
		IEnumerable<IElement> CreateHeaderElements (TsDocument doc, PlanFilter filter)
		{
			var headerInfo = new PlanHeaderInfo
				                 {
					                 Department = filter.Department,
					                 Production = filter.Production,
					                 Season = filter.Season,
					                 Period = filter.Period ?? ts_DateTime.BaseDatePeriod,
					                 Owner = filter.Owner,
					                 ContractTypes = filter.ContractTypes,
					                 Sex = filter.Plan.FilterSex
				                 };
			var header = new TextElement (doc, string.Empty)
				             {
					             Text = new PlanHeaderConverter (headerInfo).EvaluateString (filter.Plan.Header),
					             Format = m_baseFormat.Clone()
				             };
			header.Format.Font = new Font (m_baseFormat.Font.Name, 16);
			return new IElement[] { header };
		}

		static TableElement CreateTable (TsDocument doc, ts_DataAddressPlan plan)
		{
			// HeaderRowCount 1 matches the single row that AddHeaderRow adds first after
			// FormatTable.
			var table = new TableElement (doc, plan.PlanCols.Count)
				            {
					            DefaultRowHeight = -1,
					            HeaderRowCount = 1
				            };
			return table;
		}

		static void FormatTable (TableElement table, ts_DataAddressPlan plan)
		{
			// Clearing the rows lets filling always start from an empty table.
			table.Rows.Clear();
			table.Format.Border.SetStyleForAll (plan.Settings.TableBorderStyle);
			table.Format.Border.SetWidthForAll (plan.Settings.TableBorderWidth);
			table.Format.Border.SetColorForAll (Color.Black);
		}

		static TsFormat CreateDefFormat (ts_DataAddressPlan plan)
		{
			// Black borders and text, the cell border style and width from the plan settings, and
			// the plan font.
			var baseFormat = new TsFormat();
			baseFormat.Border.SetColorForAll (Color.Black);
			baseFormat.Border.SetStyleForAll (plan.Settings.CellBorderStyle);
			baseFormat.Border.SetWidthForAll (plan.Settings.CellBorderWidth);
			baseFormat.ForeColor = Color.Black;
			baseFormat.Font = plan.Font.GetFont();
			return baseFormat;
		}

		static TsDocument CreateDocumentTemplate (ts_DataAddressPlan plan)
		{
			var doc = new TsDocument();
			// The footer comes from the resolved document builder; all four margins are set to 10.
			IDocumentBuilder builder = Dependency.Resolve<IDocumentBuilder>();
			builder.SetFooterDefault (doc);
			doc.PageMargins.Bottom = 10;
			doc.PageMargins.Top = 10;
			doc.PageMargins.Right = 10;
			doc.PageMargins.Left = 10;
			doc.Landscape = plan.Landscape;
			doc.PaperKind = plan.PaperKind;
			doc.OneLinePerTextElement = false;
			return doc;
		}

		/// <summary>
		/// Each production part adds both its child and its parent production to the cast filter.
		/// Cast entries are kept only when Person1 is set and Leitungsgruppe as an int is below
		/// 100. The category and sex filters test only Person1. Under an M or W filter, persons
		/// with unknown IsMale are dropped. Every person of a kept entry then goes through
		/// CheckAndAddPerson.
		/// </summary>
		static IList<RolePersonConverterData> GetPersons (PlanFilter filter, PersonFilter personFilter)
		{
			var prods = new ts_DataStueckeTeil_C (ts_evt.aktConnection, new[] { filter.Production }, false).SelectMany (pp => new[] { pp.ChildProduction, pp.ParentProduction });

			var castFilter = new BasicCastFilter
				                 {
					                 OwnerGroups = personFilter.PermissionGroups,
					                 Season = filter.Season,
					                 Productions = prods
				                 };
			var persons = new ts_DataBesetzungStdSoli_C (ts_evt.aktConnection, castFilter);
			
			persons.LoadPersons (true);

			var l = persons.Where (bc => (bc.Person1 != null && (int)bc.BesetzungStd.RolleLtgD.Leitungsgruppe < 100));

			if (personFilter.ContactCategories != null && personFilter.ContactCategories.Any()) {
				l = l.Where (bc => personFilter.ContactCategories.Contains (bc.Person1.ContactCategory));
			}
			if (personFilter.FilterSex == PersonFilter.Sex.M) {
				l = l.Where (n => n.Person1.DataAnrede.IsMale != null && n.Person1.DataAnrede.IsMale.Value);
			}
			else if (personFilter.FilterSex == PersonFilter.Sex.W) {
				l = l.Where (n => n.Person1.DataAnrede.IsMale != null && !n.Person1.DataAnrede.IsMale.Value);
			}

			var list = new List<RolePersonConverterData>();
			foreach (var item in l) {
				item.Person.ForEach (p => CheckAndAddPerson (list, item.BesetzungStd, p, personFilter, item.Note));
			}
			return list;
		}

		/// <summary>
		/// Called once per cast entry, so a person cast in several roles yields one entry per role.
		/// </summary>
		static void CheckAndAddPerson (IList<RolePersonConverterData> list, ts_DataBesetzungStd role, ts_DataPersonal person, PersonFilter filter, string note)
		{
			if (person != null) {
				// A null or empty category list lets every non-null person through.
				if (filter.ContactCategories == null || !filter.ContactCategories.Any() || filter.ContactCategories.Contains (person.ContactCategory)) {
					list.Add (new RolePersonConverterData
						          {
							          Role = role,
							          Person = person,
										CastNote = note
						          });
				}
			}
		}

		/// <summary>
		/// Maps the plan filter and person filter to a contract query. A missing period falls back
		/// to BaseDatePeriod, canceled contracts are excluded, and ContractPerso is preloaded,
		/// which the ContractType sort and the group headers read.
		/// </summary>
		static ContractFilter CreateContractFilter (PlanFilter filter, PersonFilter pf)
		{
			var f = new ContractFilter
				        {
					        Department = filter.Department,
					        Period = filter.Period ?? ts_DateTime.BaseDatePeriod,
					        OwnerGroups = pf.PermissionGroups,
					        ContactCategories = pf.ContactCategories,
					        Sex = pf.FilterSex,
					        PreloadContractPerso = true,
					        WithCanceled = false,
							ContractTypes = filter.ContractTypes,
							ActiveInactiveFilter = filter.Plan.Settings.ActiveInactiveFilter,
                            FilterWithBirthDay = filter.Plan.FilterWithBirthday
				        };
			return f;
		}

		static TextElement CreateText (ts_DataAddressDisplay content, string valueText, TsDocument doc, TsFormat parentFormat)
		{
			// Every "[value]" in the composite, in any letter case, is replaced with valueText.
			var p = new TextElement (doc, Regex.Replace (content.Composite, "\\[value\\]", valueText, RegexOptions.IgnoreCase));
			//Else use default format
			TsFormat f = parentFormat;
			// The parent format is reused unless the sizes differ after the parent size is cut to
			// a short. Example: parent 10.5, content 10 gives (short)10.5 = 10, so there is no
			// clone. When the sizes differ, a clone is changed so the parent stays untouched.
			if (content.FontSize != (short)f.Font.Size) {
				f = f.Clone();
				f.Font = new Font (f.Font.FontFamily, content.FontSize);
			}
			p.Format = f;
			return p;
		}

		void OnProgressChanged (int percent, string p)
		{
			// The null check lets rows be added when nobody subscribes.
			if (ProgressChanged != null) {
				ProgressChanged (this, new StatusChangedEventArgs (p, percent, null));
			}
		}
	}
}
