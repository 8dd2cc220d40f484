/*
 * Fills a Word template with the contract date confirmations of one
 * ts_DataPersContractConfirmation through Aspose mail merge and returns the finished document.
 * CreateDocument first merges the "contractdates" and "roles" regions, then runs plain merges for
 * the role with the earliest date and for the confirmation itself. During those plain merges,
 * MailMerge_MergeField handles six named fields. It either returns text or writes blocks through
 * m_builder at the field's position. The callback reads m_confirmation and m_builder, so it works
 * only after CreateDocument has set them for the current template.
 */
using Aspose.Words.MailMerging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Jalbeno.Contract.FieldConverter;
using Jalbeno.Core.FieldConverter;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Aspose;
using Jalbeno.Framework.Aspose.Word;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Contract.DocumentBuilder
{
    class DataConfirmationBuilder : IContractConfirmationDocumentBuilder
    {
        /// <summary>
        /// Runs once before the first instance is used, so the Aspose license is loaded before any
        /// Document is opened.
        /// </summary>
        static DataConfirmationBuilder()
        {
            AsposeTools.LoadLicense();
        }

        /// <summary>
        /// The document, confirmation and builder are replaced on each CreateDocument call and
        /// shared with the private block writers that the merge callback runs.
        /// </summary>
        private Aspose.Words.Document m_doc;
        private ts_DataPersContractConfirmation m_confirmation;
        private Aspose.Words.DocumentBuilder m_builder;

        #region Constructors

        public DataConfirmationBuilder()
        {
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Order matters: the region merges run first, the plain merges after them, and
        /// RemoveEmptyRegions runs last so it also clears regions left without data.
        /// </summary>
        public Aspose.Words.Document CreateDocument(ts_DataPersContractConfirmation confirmation, string template)
        {
            m_confirmation = confirmation;
            m_doc = new Aspose.Words.Document(template);
            m_builder = new Aspose.Words.DocumentBuilder(m_doc);

            // The |= adds removal of empty paragraphs and keeps any cleanup options the template
            // already has.
            m_doc.MailMerge.CleanupOptions |= MailMergeCleanupOptions.RemoveEmptyParagraphs;
            DynamicFieldMergingCallback callback = new DynamicFieldMergingCallback()
            {
                FieldMergingCallback = MailMerge_MergeField
            };

            // Only the ContractDate of each confirmation goes to the "contractdates" region, in
            // the confirmation list's order.
            List<ts_DataPersContractDate> contractDates = m_confirmation.ContractDateConfirmations.Select(c => c.ContractDate).ToList();

            WordTools.MailMergeWithRegions(m_doc, "contractdates", () => new FieldConverterDataSource(new ContractDateConverter(contractDates), "contractdates"));

            // Sorting by Start before grouping means GroupBy, which keeps the order of first
            // appearance, lists roles by their earliest date. A null Start sorts before every
            // value.
            IEnumerable<IGrouping<ts_DataPersContractRolle, ts_DataPersContractDateConfirmation>> roles = m_confirmation.ContractDateConfirmations.OrderBy(cdc => cdc.ContractDate.Start).GroupBy(cdc => cdc.ContractDate.ContractRole);

            // Each role entry keeps all of its dates, plus the cast dates split into performances
            // (not rehearsal) and rehearsals.
            List<RolesData> data = roles.Select(c => new RolesData
            {
                Role = c.Key,
                Dates = c,
                PerformanceDates = c.Where(cdc => cdc.ContractDate.IsCastDate && !cdc.ContractDate.IsRehearsal).ToList(),
                RehearsalDates = c.Where(cdc => cdc.ContractDate.IsCastDate && cdc.ContractDate.IsRehearsal).ToList()
            }).ToList();
            WordTools.MailMergeWithRegions(m_doc, "roles", () => new Jalbeno.Framework.Aspose.Word.FieldConverterDataSource(new RolesDataConverter(data), "roles"));

            // Spielplan-Informationen zuerst
            RolesData roledata = data.FirstOrDefault();
            // When there are no confirmations there is no role, so both role merges are skipped
            // and only the confirmation fields are merged.
            if (roledata != null)
            {
                // Both role merges use the "roles" name and the callback, so role fields outside
                // the region are filled from the first role only.
                WordTools.ExecuteMailMerge(m_doc, new FieldConverterDataSource(new RolesDataConverter(roledata), "roles"), callback);
                WordTools.ExecuteMailMerge(m_doc, new FieldConverterDataSource(new ContractRoleConverter(roledata.Role), "roles"), callback);
            }

            // Confirmation
            FieldConverterDataSource confirmationConverter = new FieldConverterDataSource(new ContractConfirmationConverter(m_confirmation), "contractconfirmation");
            WordTools.ExecuteMailMerge(m_doc, confirmationConverter, callback);

            m_doc.Accept(new Jalbeno.Framework.Aspose.Word.RemoveEmptyRegions());
            return m_doc;
        }

        /// <summary>
        /// The converters are built with null only to describe their fields. The six plain names
        /// are exactly the ones MailMerge_MergeField handles.
        /// </summary>
        public IEnumerable<IDocumentBuilderField> GetAvailableFields()
        {
            return new IDocumentBuilderField[]
            {
                new ConverterField(new ContractConfirmationConverter((ts_DataPersContractConfirmation)null)),
                new ConverterRegionField(new ContractDateConverter((ts_DataPersContractDate)null), "contractdates"),
                new PlainField(new[] {
                    "performancedates", "rehearsaldates",
                    "periods",
                    "performancefees",
                    "productions",
                    "period"
                })
            };
        }

        #endregion Public Methods

        #region Private methods

        /// <summary>
        /// For block fields the builder moves just after the field and writes rich content, and
        /// args.Text is set to empty so the field itself leaves no text. Other fields return a
        /// string in args.Text. Names are compared in lower case, and any unlisted field is left to
        /// the default merge.
        /// </summary>
        private void MailMerge_MergeField(FieldMergingArgs args)
        {
            switch (args.FieldName.ToLower())
            {
                case "performancedates":
                    {
                        args.Text = string.Empty;
                        m_builder.MoveToField(args.Field, true);
                        BuildPerformanceDatesBlock();

                        break;
                    }
                case "rehearsaldates":
                    {
                        m_builder.MoveToField(args.Field, true);

                        BuildRehearsalDatesBlock();
                        args.Text = string.Empty;

                        break;
                    }
                case "periods":
                    {
                        args.Text = CreatePeriodsPhrase();
                        break;
                    }
                case "performancefees":
                    {

                        m_builder.MoveToField(args.Field, true);
                        BuildPerformanceFeesBlock();
                        args.Text = string.Empty;
                        break;
                    }
                case "productions":
                    {
                        args.Text = CreateProductionsList();
                        break;
                    }
                case "period":
                    {
                        args.Text = CreatePeriodList();
                        break;
                    }
            }
        }

        /// <summary>
        /// Confirmations without a Start are skipped. Each distinct year-month is grouped by year,
        /// in the order of first appearance, and months are sorted within a year. For example,
        /// starts in 3/2023, 2/2024 and 1/2024 give the name of month 3 followed by 2023, then " /
        /// ", then the names of months 1 and 2 followed by 2024.
        /// </summary>
        private string CreatePeriodList()
        {
            IEnumerable<IGrouping<int, YearMonth>> yms = m_confirmation.ContractDateConfirmations.Where(cdc => cdc.ContractDate.Start.HasValue)
                .Select(cdc => cdc.ContractDate.Start.Value.GetYearMonth()).Distinct().GroupBy(ym => ym.Year);

            string result = string.Empty;
            foreach (IGrouping<int, YearMonth> yearGroup in yms)
            {
                if (result.Length > 0)
                {
                    result += " / ";
                }
                result += yearGroup.OrderBy(ym => ym.Month).JoinToString(", ", ym => ym.GetMonthName());
                result = result + " " + yearGroup.Key;
            }
            return result;
        }

        /// <summary>
        /// Each distinct Stueck appears once, joined by " / " in the order first seen.
        /// </summary>
        private string CreateProductionsList()
        {
            return m_confirmation.ContractDateConfirmations.Select(cdc => cdc.ContractDate.Role.Stueck).Distinct().JoinToString(" / ", s => s.Originaltitel);
        }

        /// <summary>
        /// Only roles with a positive VstHonorar are kept. Except then removes those matched by a
        /// period fee of the contract under FeeOfRoleAndSeasonEqualityComparer. Except also removes
        /// duplicates, so each remaining role is listed once.
        /// </summary>
        private void BuildPerformanceFeesBlock()
        {
            IList<ts_DataPersContractRolle> roles = m_confirmation.ContractDateConfirmations.Where(dc => dc.ContractDate.ContractRole.VstHonorar > 0).Select(dc => dc.ContractDate.ContractRole).Distinct().Except(m_confirmation.Contract.ContractRolle.Where(f => f.IsPeriodFee && f.VstHonorar > 0), new FeeOfRoleAndSeasonEqualityComparer()).ToList();
            // When no role is left, nothing is written and the field stays empty.
            if (roles.Count > 0)
            {
                bool isFirst = true;
                StringBuilder builder = new StringBuilder(32);
                foreach (var role in roles)
                {
                    if (!isFirst)
                    {
                        builder.Append(", ");
                    }
                    // An amount of 1234.5 prints as 1,234.50 under an English culture. The
                    // separators follow the current culture, and the production title follows in
                    // parentheses.
                    builder.AppendFormat("{0:#,##0.00} € ({1})", role.VstHonorar, role.Role.Stueck.Originaltitel);
                    
                    isFirst = false;
                }

                m_builder.Write(string.Format("Es wurde ein Vorstellungshonorar von {0} vereinbart.\r\n\r\nDie zu zahlenden Beträge unterliegen den gesetzlichen und satzungsmäßigen Abzügen (z.B. Lohn- bzw. Einkommensteuer, Umsatzsteuer (VAT), Sozialversicherung, Bühnenversorgung bei der Bayer. Versicherungskammer).", builder));
            }
        }

        /// <summary>
        /// Only dates with an End are checked. Every Spielzeit from the cache whose Period overlaps
        /// the date's Zeitraum is collected once, in the order first found, and the list is joined
        /// with ", ".
        /// </summary>
        private string CreatePeriodsPhrase()
        {
            IList<ts_DataSpielzeit> dataSpielzeiten = new List<ts_DataSpielzeit>();
            var dataSpielzeitenCache = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Spielzeit);

            foreach (ts_DataPersContractDateConfirmation cdc in m_confirmation.ContractDateConfirmations)
            {
                if (cdc.ContractDate.End.HasValue)
                {
                    Zeitraum z = new Zeitraum(cdc.ContractDate.Start, cdc.ContractDate.End);
                    foreach (ts_DataSpielzeit p in dataSpielzeitenCache.Where(p => p.Period.OverlapsWith(z)))
                    {
                        if (!dataSpielzeiten.Contains(p))
                        {
                            dataSpielzeiten.Add(p);
                        }
                    }

                }
            }
            return dataSpielzeiten.JoinToString(", ");
        }

        /// <summary>
        /// Rehearsal cast dates with a Start are grouped by role. Each group has a heading in the
        /// form "TITLE - role" and one line per date, each starting with "ab" and the start in the
        /// general "g" format. A single line break separates the groups.
        /// </summary>
        private void BuildRehearsalDatesBlock()
        {
            IEnumerable<IGrouping<ts_DataPersContractRolle, ts_DataPersContractDateConfirmation>> data = m_confirmation.ContractDateConfirmations.Where(c => c.ContractDate.Start.HasValue && c.ContractDate.IsCastDate && c.ContractDate.IsRehearsal).GroupBy(c => c.ContractDate.ContractRole);

            bool isFirst = true;
            foreach (IGrouping<ts_DataPersContractRolle, ts_DataPersContractDateConfirmation> g in data)
            {
                if (!isFirst)
                {
                    m_builder.InsertBreak(Aspose.Words.BreakType.LineBreak);
                }
                isFirst = false;
                m_builder.Write(g.Key.Role.Stueck.Originaltitel.ToUpper());
                m_builder.Write(" - ");
                m_builder.Write(g.Key.Rolle);
                foreach (ts_DataPersContractDateConfirmation cdc in g)
                {
                    m_builder.InsertBreak(Aspose.Words.BreakType.LineBreak);
                    m_builder.Write(string.Format("\t ab {0:g}", cdc.ContractDate.Start));
                }
            }
        }

        /// <summary>
        /// Non-rehearsal cast dates with a Start are grouped by role, with a blank line between
        /// groups. The comparer first merges each date with the date it replaces, or the date that
        /// replaces it, so the pair shows once.
        /// </summary>
        private void BuildPerformanceDatesBlock()
        {
            IEnumerable<IGrouping<ts_DataPersContractRolle, ts_DataPersContractDateConfirmation>> roles = m_confirmation.ContractDateConfirmations.
                Where(c => c.ContractDate.Start.HasValue && c.ContractDate.IsCastDate && !c.ContractDate.IsRehearsal).
                Distinct(new ProsponedContractDatesComparer()).
                GroupBy(c => c.ContractDate.ContractRole);

            bool isFirst = true;
            foreach (IGrouping<ts_DataPersContractRolle, ts_DataPersContractDateConfirmation> g in roles)
            {
                if (!isFirst)
                {
                    m_builder.InsertBreak(Aspose.Words.BreakType.LineBreak);
                    m_builder.InsertBreak(Aspose.Words.BreakType.LineBreak);
                }
                isFirst = false;
                m_builder.Write(String.Format("{0} - {1}", g.Key.Role.Stueck.Originaltitel.ToUpper(), g.Key.Rolle));
                foreach (ts_DataPersContractDateConfirmation cdc in g)
                {
                    DateTime start;
                    DateTime? proposedStart = null;

                    // Only in a proposed-dates document is a replacement pair shown as the
                    // replacement's date plus "(nicht am …)" with the other date of the pair. For
                    // example, a date on the 10th replaced by one on the 12th prints the 12th,
                    // then "nicht am" with the 10th. It does so whichever member of the pair the
                    // Distinct step kept.
                    if (m_confirmation.DocumentType == ts_DataPersContractConfirmation.ts_DocumentType.ProposedDatesContractConfirmation && cdc.ContractDate.HasReplacement)
                    {
                        start = cdc.ContractDate.ReplacementContractDate.Start.Value;
                        proposedStart = cdc.ContractDate.Start;
                    }
                    else if (m_confirmation.DocumentType == ts_DataPersContractConfirmation.ts_DocumentType.ProposedDatesContractConfirmation && cdc.ContractDate.IsReplacement)
                    {
                        start = cdc.ContractDate.Start.Value;
                        proposedStart = cdc.ContractDate.ReplacedContractDate.Start;
                    }
                    else
                    {
                        start = cdc.ContractDate.Start.Value;
                    }

                    m_builder.InsertBreak(Aspose.Words.BreakType.LineBreak);
                    m_builder.Write(String.Format("\t am {0}", start.ToShortDateString()));
                    // Dates with IsCover get the suffix " - als Cover" after the date.
                    if (cdc.ContractDate.IsCover)
                    {
                        m_builder.Write(" - als Cover");
                    }
                    if (proposedStart != null)
                    {
                        m_builder.Write(String.Format(" (nicht am {0})", proposedStart.Value.ToShortDateString()));
                    }
                }
            }
        }

        /// <summary>
        /// Two roles with the same IsPeriodFee are compared with their own Equals. A period fee and
        /// a normal fee count as equal when the normal fee's Von lies in the period and both
        /// VstHonorar values are the same.
        /// </summary>
        class FeeOfRoleAndSeasonEqualityComparer : IEqualityComparer<ts_DataPersContractRolle>
        {
            public bool Equals(ts_DataPersContractRolle x, ts_DataPersContractRolle y)
            {
                if (Object.ReferenceEquals(x, y))
                {
                    return true;
                }
                if (x == null && y != null)
                {
                    return false;
                }
                if (x != null && y == null)
                {
                    return false;
                }

                if (x.IsPeriodFee == y.IsPeriodFee)
                {
                    return x.Equals(y);
                }

                ts_DataPersContractRolle normalFee;
                ts_DataPersContractRolle periodFee;
                if (x.IsPeriodFee)
                {
                    periodFee = x;
                    normalFee = y;
                }
                else
                {
                    periodFee = y;
                    normalFee = x;
                }

                return periodFee.Period.ContainsDate(normalFee.Von) && periodFee.VstHonorar == normalFee.VstHonorar;
            }

            /// <summary>
            /// The constant hash puts every role in the same bucket, so set operations decide
            /// matches through Equals alone.
            /// </summary>
            public int GetHashCode(ts_DataPersContractRolle obj)
            {
                return 1;
            }
        }

        /// <summary>
        /// A date and its replacement count as equal only when each points to the other through
        /// ReplacementContractDate and ReplacedContractDate. Confirmations that share the same
        /// ContractDate are also treated as equal.
        /// </summary>
        class ProsponedContractDatesComparer : IEqualityComparer<ts_DataPersContractDateConfirmation>
        {
            public bool Equals(ts_DataPersContractDateConfirmation x, ts_DataPersContractDateConfirmation y)
            {
                if (Object.ReferenceEquals(x, y))
                {
                    return true;
                }
                if (x == null && y != null)
                {
                    return false;
                }
                if (x != null && y == null)
                {
                    return false;
                }

                if (x.ContractDate.HasReplacement && y.ContractDate.IsReplacement &&
                    x.ContractDate.ReplacementContractDate == y.ContractDate &&
                    x.ContractDate == y.ContractDate.ReplacedContractDate)
                {
                    return true;
                }
                if (y.ContractDate.HasReplacement && x.ContractDate.IsReplacement &&
                    y.ContractDate.ReplacementContractDate == x.ContractDate &&
                    y.ContractDate == x.ContractDate.ReplacedContractDate)
                {
                    return true;
                }
                if (x.ContractDate == y.ContractDate)
                {
                    return true;
                }
                return x == y;
            }

            /// <summary>
            /// As above, the constant hash forces every comparison through Equals, which the
            /// cross-pair matching needs.
            /// </summary>
            public int GetHashCode(ts_DataPersContractDateConfirmation obj)
            {
                return 1;
            }
        }

        #endregion Private Methods
    }
}
