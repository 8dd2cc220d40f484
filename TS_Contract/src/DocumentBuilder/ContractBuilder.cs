/*
 * Fills a contract confirmation Word template with data from one confirmation by running Aspose
 * mail merges. CreateDocument opens the template, merges the roles and addressee regions, then
 * merges the contract fields. Every field passes through one callback, which applies the addressee
 * rule first and then either the guest handler or the ensemble handler. Those handlers either
 * return text for a field, or blank the field and write a formatted block at its position through
 * the shared DocumentBuilder. Season values (periods, first day, last day, renewal) are computed
 * once and cached in fields that all handlers read, and CreateDocument must set the confirmation,
 * document and builder before any handler runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Framework;
using Jalbeno.Framework.Aspose.Word;
using Jalbeno.Framework.Extensions;
using Aspose.Words;
using Aspose.Words.MailMerging;
using Jalbeno.Core.FieldConverter;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework.Aspose;
using Jalbeno.Core.FieldConverter.Converter.Payment;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Contract.FieldConverter;

namespace Jalbeno.Contract.DocumentBuilder
{
	/// <summary>
	/// CreateDocument sets the state held here, and Aspose calls the handler methods back within
	/// that same call, which read it.
	/// </summary>
	internal class ContractBuilder : IContractConfirmationDocumentBuilder
	{
		private Document m_doc;
		private ts_DataPersContractConfirmation m_confirmation;
		private Aspose.Words.DocumentBuilder m_builder;
		private string m_template;
		/// <summary>
		/// One callback instance serves both region merges and the contract merge, so every
		/// template field reaches the same handlers.
		/// </summary>
		private IFieldMergingCallback m_fieldMergingCallback;
		/// <summary>
		/// Set once either periods method has run; both return early afterwards, so periods,
		/// firstday, lastday and renewal share one computation.
		/// </summary>
		private bool m_periodsCreated;
		private string m_periodsPhrase;
		/// <summary>
		/// Start of the first season matched, end of the last season added, and end of the season
		/// after that; each stays null when no season matched.
		/// </summary>
		private DateTime? m_firstDay;
		private DateTime? m_lastDay;
		private DateTime? m_renewalDay;

		/// <summary>
		/// Runs once for the type before the first instance is used, so the Aspose license is
		/// loaded before any Document is opened.
		/// </summary>
		static ContractBuilder()
		{
			AsposeTools.LoadLicense();
		}

		/// <summary>
		/// Steps in order: load the template, add the cleanup option, build the callback, merge the
		/// roles region, merge the addressee region when an addressee exists, merge the flat
		/// contract fields, then run RemoveEmptyRegions over the result.
		/// </summary>
		public Document CreateDocument(ts_DataPersContractConfirmation contractConfirmation, string template)
		{
			m_confirmation = contractConfirmation;
			m_template = template;
			m_doc = new Document(template);
			m_builder = new Aspose.Words.DocumentBuilder(m_doc);
			// The |= keeps any cleanup options the loaded document already has and adds the
			// removal of paragraphs left empty by merged fields.
			m_doc.MailMerge.CleanupOptions |= MailMergeCleanupOptions.RemoveEmptyParagraphs;

			// Guest contracts are written from their confirmed dates, all others from their period fees.
			bool isGuest = m_confirmation.Contract.ContractType != null && m_confirmation.Contract.ContractType.VArt == ts_DataPersContractType.ts_VArt.Gastspiel;
			m_fieldMergingCallback = new DynamicFieldMergingCallback
			{
				FieldMergingCallback = args =>
				{
					// This runs before the type-specific handler, so it can blank addressee.name;
					// neither switch has a case for that name, so the blank stands.
					AddresseeMergeHandler(args);
					if (isGuest)
						MergeFieldsGuest(args);
					else
						MergeFieldsEnsemble(args);
				}
			};

			// The roles region gets one record per role of the confirmed dates, ordered by their first date.
			List<RolesData> roles = m_confirmation.ContractDateConfirmations.OrderBy(cdc => cdc.ContractDate.Start).GroupBy(cdc => cdc.ContractDate.ContractRole)
				.Select(g => new RolesData
				{
					Role = g.Key,
					Dates = g,
					PerformanceDates = g.Where(cdc => cdc.ContractDate.IsCastDate && !cdc.ContractDate.IsRehearsal).ToList(),
					RehearsalDates = g.Where(cdc => cdc.ContractDate.IsCastDate && cdc.ContractDate.IsRehearsal).ToList(),
					ActivityDates = g.Where(cdc => cdc.ContractDate.ActivityId.HasValue && !cdc.ContractDate.IsCastDate).ToList(),
					MaturityDates = g.Where(cdc => cdc.ContractDate.IsMaturityDate).ToList()
				}).ToList();
			// Each region gets its own FieldConverterDataSource named after the region, and it is
			// passed as a factory lambda rather than a ready instance.
			WordTools.MailMergeWithRegions(m_doc, "roles", () => new FieldConverterDataSource(new RolesDataConverter(roles), "roles"), m_fieldMergingCallback, null);
			if (m_confirmation.Addressee != null)
				WordTools.MailMergeWithRegions(m_doc, "addressee", () => new FieldConverterDataSource(new AddressConverter(m_confirmation.Addressee), "addressee"), m_fieldMergingCallback, null);

			WordTools.ExecuteMailMerge(m_doc, new FieldConverterDataSource(new ContractConverter(m_confirmation.Contract), "contract"), m_fieldMergingCallback);

			// Runs only after all merges have finished, so it sees the final state of every
			// region.
			m_doc.Accept(new RemoveEmptyRegions());
			return m_doc;
		}

		/// <summary>
		/// Describes the fields a template may use. The region and contract converters are built
		/// without data, and the two plain lists hold the names that the ensemble and guest
		/// handlers answer to. Some names, such as periods and performancecount, appear in both
		/// lists because both handlers serve them.
		/// </summary>
		public IEnumerable<IDocumentBuilderField> GetAvailableFields()
		{
			return new IDocumentBuilderField[] { new ConverterRegionField(new RolesDataConverter((RolesData)null), "roles"),
										new ConverterRegionField(new AddressConverter(null), "addressee"),
										new ConverterField(new ContractConverter((ts_DataPersContract)null)),
										new PlainField("performancecount", "periods", "firstday", "lastday", "renewal", "periodfees", "bonusfees"),
										new PlainField("roles.fee", "roles.feeword", "roles.rehearsalfee", "roles.rehearsalfeeword",
														"roles.performancedates", "performancedates", "performancecount", "numberofperformancedates", "performancedates_ako", "performancedates_la",
													   "rehearsaldates", "periods", "performancefees", "rehearsalfees", "hascoverdate")
			};
		}

		/// <summary>
		/// Blanks addressee.name, compared without case, when the contract's person is the
		/// addressee's parent; every other field passes through unchanged.
		/// </summary>
		private void AddresseeMergeHandler(FieldMergingArgs args)
		{
			if (args.FieldName.Equals("addressee.name", StringComparison.OrdinalIgnoreCase)
			    && m_confirmation.Contract.Person == m_confirmation.Addressee.Parent)
			{
				args.Text = string.Empty;
			}
		}

		/// <summary>
		/// Matches field names in lower case; names with no case are left to the default merge
		/// value.
		/// </summary>
		private void MergeFieldsEnsemble(FieldMergingArgs args)
		{
			switch (args.FieldName.ToLower())
			{
				case "performancecount":
					args.Text = GetPerformanceCounts();
					break;
				case "periods":
					// The first period-related field triggers the season computation; later fields
					// reuse the cached result.
					CreatePeriodsPhraseEnsemble();
					args.Text = m_periodsPhrase;
					break;
				case "firstday":
					CreatePeriodsPhraseEnsemble();
					if (m_firstDay.HasValue)
						args.Text = m_firstDay.Value.ToShortDateString();
					else
						args.Text = string.Empty;
					break;
				case "lastday":
					CreatePeriodsPhraseEnsemble();
					if (m_lastDay.HasValue)
						args.Text = m_lastDay.Value.ToShortDateString();
					else
						args.Text = string.Empty;
					break;
				case "renewal":
					CreatePeriodsPhraseEnsemble();
					if (m_renewalDay.HasValue)
						args.Text = m_renewalDay.Value.ToShortDateString();
					else
						args.Text = string.Empty;
					break;
				case "periodfees":
					args.Text = string.Empty;
					// The field text is emptied and the cursor moves after the field (isAfter
					// true), so the block written next appears where the field stood.
					m_builder.MoveToField(args.Field, true);
					BuildEnsembleFeeBlock();
					break;
				case "bonusfees":
					args.Text = string.Empty;
					m_builder.MoveToField(args.Field, true);
					BuildBonusFeesBlock();
					break;
			}
		}

		/// <summary>
		/// Guest counterpart of MergeFieldsEnsemble; the roles.* cases match the region-qualified
		/// names of fields inside the roles region.
		/// </summary>
		private void MergeFieldsGuest(FieldMergingArgs args)
		{
			switch (args.FieldName.ToLower())
			{
				case "roles.fee":
					args.Text = GetFeesText();
					break;
				case "roles.feeword":
					args.Text = GetFeewordsText();
					break;
				case "roles.rehearsalfee":
					args.Text = GetRehearsalFeesText();
					break;
				case "roles.rehearsalfeeword":
					args.Text = GetRehearsalFeewordsText();
					break;
				case "roles.performancedates":
					args.Text = GetPerformanceDatesText();
					break;
				case "performancedates":
					args.Text = string.Empty;
					m_builder.MoveToField(args.Field, true);
					BuildPerformanceDatesBlock();
					break;
				case "performancecount":
					args.Text = GetPerformanceCountForGuests();
					break;
				case "numberofperformancedates":
					args.Text = GetNumberOfPerformanceDates().ToString();
					break;
				case "performancedates_ako":
					args.Text = string.Empty;
					m_builder.MoveToField(args.Field, true);
					BuildPerformanceDatesBlockAKO();
					break;
				case "performancedates_la":
					args.Text = string.Empty;
					m_builder.MoveToField(args.Field, true);
					BuildPerformanceDatesBlockLA();
					break;
				case "rehearsaldates":
					m_builder.MoveToField(args.Field, true);

					BuildRehearsalDatesBlock();
					args.Text = string.Empty;
					break;
				case "periods":
					// For guests, periods come from the confirmed dates rather than from the
					// period-fee roles that the ensemble version uses.
					CreatePeriodsPhrase();
					args.Text = m_periodsPhrase;
					break;
				case "performancefees":
					m_builder.MoveToField(args.Field, true);
					BuildPerformanceFeeBlock();
					args.Text = string.Empty;
					break;
				case "rehearsalfees":
					m_builder.MoveToField(args.Field, true);
					BuildRehearsalFeeBlock();
					args.Text = string.Empty;
					break;
				case "hascoverdate":
					// Any confirmed cover date gives "1", and none gives "0"; cancelled dates
					// count too.
					args.Text = m_confirmation.ContractDateConfirmations.Where(c => c.ContractDate.IsCover).Any() ? "1" : "0";
					break;
			}
		}

		/// <summary>
		/// Counts cast performance dates that are not cancellations. Example: five such dates with
		/// one cancellation give "4", while numberofperformancedates gives "5".
		/// </summary>
		private string GetPerformanceCountForGuests()
		{
			return m_confirmation.ContractDateConfirmations.Count(c => !c.IsCancellation && c.ContractDate.IsCastDate && !c.ContractDate.IsRehearsal).ToString();
		}

		/// <summary>
		/// Lists the start dates of cast dates in date order, rehearsals included, and leaves out
		/// dates without a start.
		/// </summary>
		private string GetPerformanceDatesText()
		{
			var builder = m_confirmation.ContractDateConfirmations.Where(cdc => cdc.ContractDate.IsCastDate && cdc.ContractDate.Start.HasValue)
			                            .OrderBy(cdc => cdc.ContractDate.Start).JoinToString(", ", cdc => cdc.ContractDate.Start.Value.ToShortDateString());
			return builder;
		}

		/// <summary>
		/// With no role, returns empty text; with one role, only its fee; with several, "cast: fee"
		/// for each role in period order, joined by ", ". Example: two roles give "castA: feeA,
		/// castB: feeB".
		/// </summary>
		private string GetFeesText()
		{
			// Distinct collapses a role shared by several dates, so each role is listed once.
			var roles = m_confirmation.ContractDateConfirmations.Select(cdc => cdc.ContractDate.ContractRole).Distinct()
			                          .OrderBy(cr => cr.Period).ToList();
			if (roles.Count == 0)
			{
				return string.Empty;
			}
			else if (roles.Count == 1)
			{
				var converter = new ContractRoleConverter(roles[0]);
				// The converter is advanced onto its record before GetValue reads from it.
				converter.MoveNext();
				converter.GetValue("fee", out string value, "#,###.00");
				return value;
			}
			else
			{
				IList<string> entries = new List<string>();

				foreach (var role in roles)
				{
					var converter = new ContractRoleConverter(role);
					converter.MoveNext();
					converter.GetValue("fee", out string v, "#,###.00");
					converter.GetValue("cast", out string c);
					entries.Add(string.Format("{0}: {1}", c, v));
				}

				return entries.JoinToString(", ", v => v);
			}
		}

		/// <summary>
		/// Same shape as GetFeesText, for the fee in words and without a number format.
		/// </summary>
		private string GetFeewordsText()
		{
			var roles = m_confirmation.ContractDateConfirmations.Select(cdc => cdc.ContractDate.ContractRole).Distinct()
			                          .OrderBy(cr => cr.Period).ToList();
			if (roles.Count == 0)
			{
				return string.Empty;
			}
			else if (roles.Count == 1)
			{
				var converter = new ContractRoleConverter(roles[0]);
				converter.MoveNext();
				converter.GetValue("feeword", out string value);
				return value;
			}
			else
			{
				IList<string> entries = new List<string>();
				foreach (var role in roles)
				{
					var converter = new ContractRoleConverter(role);
					converter.MoveNext();
					converter.GetValue("feeword", out string v);
					converter.GetValue("cast", out string c);
					entries.Add(string.Format("{0}: {1}", c, v));
				}

				return entries.JoinToString(", ", v => v);
			}
		}

		/// <summary>
		/// Same shape as GetFeesText, for the rehearsal fee.
		/// </summary>
		private string GetRehearsalFeesText()
		{
			var roles = m_confirmation.ContractDateConfirmations.Select(cdc => cdc.ContractDate.ContractRole).Distinct()
			                          .OrderBy(cr => cr.Period).ToList();
			if (roles.Count == 0)
			{
				return string.Empty;
			}
			else if (roles.Count == 1)
			{
				var converter = new ContractRoleConverter(roles[0]);
				converter.MoveNext();
				converter.GetValue("rehearsalfee", out string value, "#,###.00");
				return value;
			}
			else
			{
				IList<string> entries = new List<string>();
				foreach (var role in roles)
				{
					var converter = new ContractRoleConverter(role);
					converter.MoveNext();
					converter.GetValue("rehearsalfee", out string v, "#,###.00", null);
					converter.GetValue("cast", out string c);
					entries.Add(string.Format("{0}: {1}", c, v));
				}

				return entries.JoinToString(", ", v => v);
			}
		}

		/// <summary>
		/// Same shape again, for the rehearsal fee in words.
		/// </summary>
		private string GetRehearsalFeewordsText()
		{
			var roles = m_confirmation.ContractDateConfirmations.Select(cdc => cdc.ContractDate.ContractRole).Distinct()
			                          .OrderBy(cr => cr.Period).ToList();
			if (roles.Count == 0)
			{
				return string.Empty;
			}
			else if (roles.Count == 1)
			{
				var converter = new ContractRoleConverter(roles[0]);
				converter.MoveNext();
				converter.GetValue("rehearsalfeeword", out string value);
				return value;
			}
			else
			{
				IList<string> entries = new List<string>();
				foreach (var role in roles)
				{
					var converter = new ContractRoleConverter(role);
					converter.MoveNext();
					converter.GetValue("rehearsalfeeword", out string v);
					converter.GetValue("cast", out string c);
					entries.Add(string.Format("{0}: {1}", c, v));
				}

				return entries.JoinToString(", ", v => v);
			}
		}

		/// <summary>
		/// Counts every cast performance date, cancellations included, unlike
		/// GetPerformanceCountForGuests.
		/// </summary>
		private int GetNumberOfPerformanceDates()
		{
			return m_confirmation.ContractDateConfirmations.Count(c => c.ContractDate.IsCastDate && !c.ContractDate.IsRehearsal);
		}

		/// <summary>
		/// Joins the performance counts of role-fee roles with a positive count, ordered by Von and
		/// then by Bis. Example: counts 10 and 6 give "10/6"; with no such role the text is empty.
		/// </summary>
		private string GetPerformanceCounts()
		{
			var counts = m_confirmation.Contract.ContractRolle.Where(r => r.IsRoleFee && r.VstAnzahl > 0).OrderBy(r => r.Von).
					ThenBy(r => r.Bis).JoinToString("/", r => r.VstAnzahl.ToString());
			return counts;
		}

		/// <summary>
		/// Walks the confirmed dates in start order and collects each cached season that overlaps a
		/// date with an end. A season that overlaps several dates is added once per date, and the
		/// joined list becomes the periods text.
		/// </summary>
		private void CreatePeriodsPhrase()
		{
			if (m_periodsCreated)
				return;

			var periods = new List<ts_DataSpielzeit>();
			var cache = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Spielzeit);
			foreach (var cdc in m_confirmation.ContractDateConfirmations.OrderBy(cdc => cdc.ContractDate.Start))
			{
				// Dates without an end are skipped, so they neither add a season nor move the
				// first or last day.
				if (cdc.ContractDate.End.HasValue)
				{
					var period = new Zeitraum(cdc.ContractDate.Start, cdc.ContractDate.End);
					foreach (ts_DataSpielzeit p in cache.Where(p => p.Period.OverlapsWith(period)))
					{
						// The first match fixes the first day, while every match overwrites the
						// last day, so the last day is the end of the last season added.
						if (!m_firstDay.HasValue)
							m_firstDay = p.Start;
						m_lastDay = p.Ende;
						periods.Add(p);
					}
				}
			}

			m_periodsPhrase = periods.JoinToString(", ");
			if (m_lastDay.HasValue)
			{
				// Renewal is the end of the season that contains the day after the last day.
				// Example: if the last season ends on day D, the season holding D+1 supplies the
				// renewal; if no season holds D+1, renewal stays null.
				DateTime renewvalDate = m_lastDay.Value.AddDays(1);
				ts_DataSpielzeit newSeason = cache.FirstOrDefault(p => p.Period.ContainsDate(renewvalDate));
				if (newSeason != null)
					m_renewalDay = newSeason.Ende;
			}
			m_periodsCreated = true;
		}

		/// <summary>
		/// Ensemble variant that takes seasons from the periods of period-fee roles, in period
		/// order, instead of from confirmed dates; the first-day, last-day and renewal rules are
		/// the same.
		/// </summary>
		private void CreatePeriodsPhraseEnsemble()
		{
			if (m_periodsCreated)
				return;

			IList<ts_DataSpielzeit> periods = new List<ts_DataSpielzeit>();
			var cache = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Spielzeit);
			foreach (var role in m_confirmation.Contract.ContractRolle.Where(r => r.IsPeriodFee).OrderBy(r => r.Period))
			{
				Zeitraum period = role.Period;
				foreach (ts_DataSpielzeit p in cache.Where(p => p.Period.OverlapsWith(period)))
				{
					if (!m_firstDay.HasValue)
						m_firstDay = p.Start;
					m_lastDay = p.Ende;
					periods.Add(p);
				}
			}

			m_periodsPhrase = periods.JoinToString(", ");
			if (m_lastDay.HasValue)
			{
				DateTime renewvalDate = m_lastDay.Value.AddDays(1);
				ts_DataSpielzeit newSeason = cache.FirstOrDefault(p => p.Period.ContainsDate(renewvalDate));
				if (newSeason != null)
					m_renewalDay = newSeason.Ende;
			}

			m_periodsCreated = true;
		}

	    /// <summary>
	    /// Returns the first cached season that wholly contains the role's period, or null when the
	    /// period spans seasons or matches none.
	    /// </summary>
	    private static ts_DataSpielzeit GetSeason(ts_DataPersContractRolle role)
	    {
	        var season = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Spielzeit).FirstOrDefault(
	            p => p.Period.ContainsPeriod(role.Period));
	        return season;
	    }

		/// <summary>
		/// Writes one group per role with cast rehearsal dates: the uppercased original title, a
		/// dash, the role name, then each date with its time on its own line. Groups follow the
		/// order in which roles first appear, and dates keep the collection order.
		/// </summary>
		private void BuildRehearsalDatesBlock()
		{
			var roles = from c in m_confirmation.ContractDateConfirmations
			            where c.ContractDate.IsCastDate && c.ContractDate.IsRehearsal
			            group c by c.ContractDate.ContractRole;
			var first = true;
			foreach (var r in roles)
			{
				// A line break separates groups; none is written before the first group.
				if (!first)
				{
					m_builder.InsertBreak(BreakType.LineBreak);
				}
				first = false;

				m_builder.Write(r.Key.Role.Stueck.Originaltitel.ToUpper());
				m_builder.Write(" - ");
				m_builder.Write(r.Key.Rolle);
				foreach (var dates in r)
				{
					// "\v" is Word's line break within a paragraph; a null start formats as empty
					// text.
					m_builder.Write(string.Format("\v\t ab {0:d} - {0:t} Uhr", dates.ContractDate.Start));
					// Cancelled dates stay in the list and get a marker appended.
					if (dates.ContractDate.IsCanceled)
					{
						m_builder.Write(" (abgesagt)");
					}
				}
			}
		}

		/// <summary>
		/// Same layout for cast performance dates, with markers appended for cover and cancelled
		/// dates.
		/// </summary>
		private void BuildPerformanceDatesBlock()
		{
			var first = true;
			var roles = from c in m_confirmation.ContractDateConfirmations
						where c.ContractDate.IsCastDate && !c.ContractDate.IsRehearsal
						group c by c.ContractDate.ContractRole;
			foreach (var r in roles)
			{
				if (!first)
				{
					m_builder.InsertBreak(BreakType.LineBreak);
				}
				first = false;
				m_builder.Write(r.Key.Role.Stueck.Originaltitel.ToUpper());
				m_builder.Write(" - ");
				m_builder.Write(r.Key.Rolle);
				foreach (var dates in r)
				{
				    // The start time is printed only when the ts_evt setting enables it.
				    var timePrint = ts_evt.PrintStartTimeOfPerformancesInContractDocuments ? "\v\t am {0:d} - {0:t} Uhr" : "\v\t am {0:d}";
					m_builder.Write(string.Format(timePrint, dates.ContractDate.Start));
					if (dates.ContractDate.IsCover)
					{
						m_builder.Write(" - als Cover");
					}

					if (dates.ContractDate.IsCanceled)
					{
						m_builder.Write(" (abgesagt)");
					}
				}
			}
		}

		/// <summary>
		/// Appends one clause per period-fee role with a positive bonus, in period order, holding
		/// the season name, VstAnzahl and the bonus in figures and in words. A role whose period
		/// does not lie inside one season writes nothing. Each clause opens with a comma, so it
		/// continues the template text before the field.
		/// </summary>
		private void BuildBonusFeesBlock()
		{
			var roles = m_confirmation.Contract.ContractRolle.Where(r => r.IsPeriodFee && r.BonusFee > 0).OrderBy(r => r.Period);
			var seasons = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Spielzeit);
			foreach (ts_DataPersContractRolle role in roles)
			{
				Zeitraum period = role.Period;
				ts_DataSpielzeit season = seasons.FirstOrDefault(p => p.Period.ContainsPeriod(period));
				if (season != null)
					m_builder.Write(string.Format(", die innerhalb der Spielzeit {0} auf die {1}. Vorstellung folgt in Höhe von € {2:N2} (i. W.: {3} EURO)", season.Name, role.VstAnzahl, role.BonusFee, NumberToString.ConvertCurrency(role.BonusFee)));
			}
		}

		/// <summary>
		/// Writes a flat list of dated cast performances, one line each with the date and the stage
		/// name, in collection order and not grouped by role.
		/// </summary>
		private void BuildPerformanceDatesBlockLA()
		{
			var first = true;
			var dates = m_confirmation.ContractDateConfirmations.Where(c => c.ContractDate.Start.HasValue && c.ContractDate.IsCastDate && !c.ContractDate.IsRehearsal).Select(c => c.ContractDate);
			foreach (var date in dates)
			{
				if (!first)
				{
					m_builder.InsertBreak(BreakType.LineBreak);
				}
				m_builder.Write(string.Format("am {0} im {1}", date.Start.Value.ToShortDateString(), date.Stage.Name));
				first = false;
			}
		}

		/// <summary>
		/// Groups dated cast performances by role: the title is followed directly by its first
		/// date, and each later date starts a new line with a tab.
		/// </summary>
		private void BuildPerformanceDatesBlockAKO()
		{
			var first = true;
			var roles = from c in m_confirmation.ContractDateConfirmations
			            where c.ContractDate.Start.HasValue && c.ContractDate.IsCastDate && !c.ContractDate.IsRehearsal
			            group c by c.ContractDate.ContractRole;
			foreach (var r in roles)
			{
				if (!first)
				{
					m_builder.InsertBreak(BreakType.LineBreak);
				}
				first = false;
				m_builder.Write(r.Key.Role.Stueck.Originaltitel + " ");
				var firstDate = true;
				foreach (var dates in r)
				{
					if (!firstDate)
					{
						m_builder.InsertBreak(BreakType.LineBreak);
					}
					m_builder.Write(string.Format("\tam {0}", dates.ContractDate.Start.Value.ToShortDateString()));
					firstDate = false;
				}
			}
		}

		/// <summary>
		/// When any period-fee role has a performance fee, writes one entry per such role, with a
		/// blank line between entries: the fee and its season, a cover line when a cover fee is
		/// set, then special fees. Otherwise it falls back to one line per role-fee role.
		/// </summary>
		private void BuildPerformanceFeeBlock()
		{
			IList<ts_DataPersContractRolle> feePeriods = m_confirmation.Contract.ContractRolle.Where(r => r.IsPeriodFee && (r.VstHonorar > 0)).ToList();
			if (feePeriods.Count > 0)
			{
				bool first = true;
				foreach (ts_DataPersContractRolle fee in feePeriods)
				{
					if (!first)
					{
						m_builder.InsertBreak(BreakType.LineBreak);
						m_builder.InsertBreak(BreakType.LineBreak);
					}

					var season = GetSeason(fee);

					// The season is formatted through its own string form. Without a single
					// season no special fees are listed below.
					m_builder.Write(string.Format("€\t{0:#,##0.00} (i. W.: {1} EURO)\t(Spielzeit {2})", fee.VstHonorar, NumberToString.ConvertCurrency(fee.VstHonorar), season));
					if (fee.CoverFee != 0)
						m_builder.Write(string.Format("\v€\t{0:#,##0.00} (i. W.: {1} EURO)\t(Spielzeit {2} - Cover)", fee.CoverFee, NumberToString.ConvertCurrency(fee.CoverFee), season));
					// A non-period role qualifies when it starts inside the season and its
					// performance fee or cover fee is positive and differs from the period's. Each
					// of the two is then written only if it is the one that differs. Example: a
					// period fee of 500 with cover 200 against a role fee of 500 with cover 300
					// writes only the cover special fee.
					var roles = m_confirmation.Contract.ContractRolle.Where(r => !r.IsPeriodFee &&
					    ((r.VstHonorar > 0 && r.VstHonorar != fee.VstHonorar) || (r.CoverFee > 0 && r.CoverFee != fee.CoverFee)) && season != null && season.Period.ContainsDate(r.Von));
					foreach (ts_DataPersContractRolle role in roles)
					{
						if (role.VstHonorar > 0 && role.VstHonorar != fee.VstHonorar)
							m_builder.Write(string.Format("\v€\t{0:#,##0.00} (i. W.: {1} EURO)\t(Sondergage {2} - {3})", role.VstHonorar, NumberToString.ConvertCurrency(role.VstHonorar), role.Role.Stueck.Originaltitel, role.Rolle));
						if (role.CoverFee > 0 && role.CoverFee != fee.CoverFee)
							m_builder.Write(string.Format("\v€\t{0:#,##0.00} (i. W.: {1} EURO)\t(Sondergage {2} - {3} - Cover)", role.CoverFee, NumberToString.ConvertCurrency(role.CoverFee), role.Role.Stueck.Originaltitel, role.Rolle));
					}

					first = false;
				}
			}
			else
			{
				// Fallback listing: one line per role-fee role with the fee, the original title
				// and the role name, separated by single line breaks.
				IEnumerable<ts_DataPersContractRolle> feepersons = m_confirmation.Contract.ContractRolle.Where(r => r.IsRoleFee);
				bool first = true;
				foreach (ts_DataPersContractRolle role in feepersons)
				{
					double fee = role.VstHonorar;
					if (fee == 0)
						fee = feePeriods.Where(f => (f.VstHonorar > 0) && f.Period.ContainsDate(role.Von)).Select(f => f.VstHonorar).FirstOrDefault();
					if (!first)
					{
						m_builder.InsertBreak(BreakType.LineBreak);
					}

					m_builder.Write(string.Format("€\t{0:#,##0.00} (i. W.: {1} EURO)\t{2} - {3}", fee,
												  NumberToString.ConvertCurrency(role.VstHonorar), role.Role.Stueck.Originaltitel, role.Rolle));
					first = false;
				}
			}
		}

		/// <summary>
		/// Rehearsal counterpart of BuildPerformanceFeeBlock, using ProbenHonorar and
		/// ProbenAbrechnung and without cover lines; the amount in words goes on a line after the
		/// figure.
		/// </summary>
		private void BuildRehearsalFeeBlock()
		{
			IList<ts_DataPersContractRolle> feePeriods = m_confirmation.Contract.ContractRolle.Where(r => r.IsPeriodFee && (r.ProbenHonorar > 0)).ToList();
			if (feePeriods.Count > 0)
			{
				bool first = true;
				foreach (ts_DataPersContractRolle fee in feePeriods)
				{
					if (!first)
					{
						m_builder.InsertBreak(BreakType.LineBreak);
						m_builder.InsertBreak(BreakType.LineBreak);
					}

					var season = GetSeason(fee);

					m_builder.WriteFormat("€\t{0:#,##0.00} {1}\t(Spielzeit {2})\v(i. W.: {3} EURO)", fee.ProbenHonorar, fee.ProbenAbrechnung.ConvertToString(), season, NumberToString.ConvertCurrency(fee.ProbenHonorar));
					// A non-period role qualifies when it starts inside the season and its
					// positive rehearsal fee differs from the period's.
					var roles = m_confirmation.Contract.ContractRolle.Where(r => !r.IsPeriodFee &&
						 (r.ProbenHonorar > 0 && r.ProbenHonorar != fee.ProbenHonorar) && season != null && season.Period.ContainsDate(r.Von));
					foreach (ts_DataPersContractRolle role in roles)
					{
						if (role.ProbenHonorar != fee.ProbenHonorar)
							m_builder.WriteFormat("\v€\t{0:#,##0.00} {1}\t(Sondergage {2} - {3})\v(i. W.: {4} EURO)", role.ProbenHonorar, role.ProbenAbrechnung.ConvertToString(), role.Role.Stueck.Originaltitel, role.Rolle, NumberToString.ConvertCurrency(role.ProbenHonorar));
					}

					first = false;
				}
			}
			else
			{
				// Fallback as in the performance block, with one line per role-fee role.
				IEnumerable<ts_DataPersContractRolle> feepersons = m_confirmation.Contract.ContractRolle.Where(r => r.IsRoleFee);
				bool first = true;
				foreach (ts_DataPersContractRolle role in feepersons)
				{
					double fee = role.ProbenHonorar;
					if (fee == 0)
						fee = feePeriods.Where(f => (f.ProbenHonorar > 0) && f.Period.ContainsDate(role.Von)).Select(f => f.ProbenHonorar).FirstOrDefault();
					if (!first)
					{
						m_builder.InsertBreak(BreakType.LineBreak);
					}

					m_builder.WriteFormat("€\t{0:#,##0.00} {1}\t{2} - {3}\v(i. W.: {4} EURO)", fee, role.ProbenAbrechnung.ConvertToString(),
												  role.Role.Stueck.Originaltitel, role.Rolle, NumberToString.ConvertCurrency(role.ProbenHonorar));
					first = false;
				}
			}
		}

		/// <summary>
		/// Writes one line per period-fee role with a performance fee, giving its period start and
		/// end, the amount, and the amount in words. Each line begins with a line break, so the
		/// first line also sits below the field; nothing is written when no such role exists.
		/// </summary>
		private void BuildEnsembleFeeBlock()
		{
			IList<ts_DataPersContractRolle> feePeriods =
					m_confirmation.Contract.ContractRolle.Where(r => r.IsPeriodFee && (r.VstHonorar > 0)).ToList();
			if (feePeriods.Count > 0)
			{
				foreach (ts_DataPersContractRolle fee in feePeriods)
				{
					m_builder.Write(string.Format(
						"\v\tvom {2:d} bis {3:d}\t€\t{0:#,##0.00}\t(i. W.: {1} EURO)",
						fee.VstHonorar, NumberToString.ConvertCurrency(fee.VstHonorar), fee.Period.Start,fee.Period.End));
				}
			}
		}
	}
}
