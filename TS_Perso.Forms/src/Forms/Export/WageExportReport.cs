/*
 * Builds a printable A4 report from a wage export protocol. The report opens with a summary of the
 * export date, user, target file and the counts of exported wage entries and errors. An error list
 * and a per-person detail list follow, each only when it has content. CreateDocument reads the
 * protocol given to the constructor and appends one text element per line in a fixed order, with
 * Environment.NewLine elements as blank lines between sections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Perso.Forms.Properties;
using System.Drawing.Printing;
using Jalbeno.Core;
using Jalbeno.Perso.Export;

namespace Jalbeno.Perso.Forms.Export
{
    internal class WageExportReport : TSDocumentReportBase
    {
        /// <summary>
        /// Export result that CreateDocument reads; the report never changes it.
        /// </summary>
        private readonly WageExportProtocol m_protocol;

        public WageExportReport(WageExportProtocol protocol)
        {
            m_protocol = protocol;
        }

        public override string Caption
        {
            get
            {
                return Resources.WageExportReport_Caption;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the report should be loaded when its window is displayed (<see langword="true" />) or when the report view loads (<see langword="false" />).
        /// </summary>
        /// <value><c>true</c> if window; otherwise, <c>false</c>.</value>
        public override bool LoadReportWhenDisplayed
        {
            get
            {
                // Always true, so the report is loaded when its window is displayed rather than
                // when the report view loads.
                return true;
            }
        }

        protected override TsDocument CreateDocument()
        {
            TsDocument document = new TsDocument();
            document.PaperKind = PaperKind.A4;
            // The builder comes from the dependency container on each call; it applies the default
            // footer before any content is added.
            IDocumentBuilder documentBuilder = Dependency.Resolve<IDocumentBuilder>();

            documentBuilder.SetFooterDefault(document);

            // Zusammenfassung
            document.Elements.Add(new TextElement(document, Resources.WageExportReport_Phrase_Summary));
            document.Elements.Add(new TextElement(document, Resources.WageExportReport_Phrase_ExportedOn + m_protocol.Summary.ExportDate.ToShortDateString()));
            document.Elements.Add(new TextElement(document, Resources.WageExportReport_Phrase_ExportUser + m_protocol.Summary.UserName));
            document.Elements.Add(new TextElement(document, Resources.WageExportReport_Phrase_ExportedTo + m_protocol.Summary.FileName));
            document.Elements.Add(new TextElement(document, Environment.NewLine));

            // Counts wage entries across all persons, not persons; for example, two persons with 3
            // and 0 entries give 3. The seed of 0 makes an empty person list give 0.
            int numExportedItems = m_protocol.PersonData.Aggregate(0, (i, d) => i + d.WageData.Count);

            document.Elements.Add(new TextElement(document, Resources.WageExportReport_Phrase_NumberOfExportedData + numExportedItems));
            document.Elements.Add(new TextElement(document, Resources.WageExportReport_Phrase_NumberOfErrors + m_protocol.Summary.Errors.Count));
            document.Elements.Add(new TextElement(document, Environment.NewLine));

            // Fehlerauflistung
            if (m_protocol.Summary.Errors.Count > 0)
            {
                // Heading and list appear only when at least one error is recorded; each error
                // gets its own line, prefixed with "#".
                document.Elements.Add(new TextElement(document, Resources.WageExportReport_Phrase_ErrorSection));
                foreach (var error in m_protocol.Summary.Errors)
                {
                    document.Elements.Add(new TextElement(document, "#" + error));
                }
                document.Elements.Add(new TextElement(document, Environment.NewLine));
            }

            // Auflistung exportierte Daten
            if (numExportedItems > 0)
            {
                // Skipped entirely when no person has wage entries, so no empty details heading is
                // printed.
                document.Elements.Add(new TextElement(document, Resources.WageExportReport_Phrase_DetailsSection));
                foreach (var person in m_protocol.PersonData)
                {
                    // Persons without wage entries are left out so no heading appears with nothing
                    // under it.
                    if (person.WageData.Count > 0)
                    {
                    // The person's name and personal number fill the resource string's format
                    // placeholders.
                    document.Elements.Add(new TextElement(document, string.Format(Resources.WageExportReport_Phrase_Person, person.Name, person.PersonalNumber)));
                    foreach (var data in person.WageData)
                    {
                        // Wage type, info type and period are always listed; hours and amount are
                        // added only when they are non-empty.
                        var properties = new List<KeyValuePair<string, string>>
                            {
                                new KeyValuePair<string, string>(Resources.WageExportReport_Phrase_WageData, data.WageType),
                                new KeyValuePair<string, string>(Resources.WageExportReport_Phrase_InfoType, data.InfoType),
                                new KeyValuePair<string, string>(Resources.WageExportReport_Phrase_Period, data.Period)
                            };
                        if (!string.IsNullOrEmpty(data.NumHours))
                        {
                            properties.Add(new KeyValuePair<string, string>(Resources.WageExportReport_Phrase_NumHours, data.NumHours));
                        }
                        if (!string.IsNullOrEmpty(data.Amount))
                        {
                            properties.Add(new KeyValuePair<string, string>(Resources.WageExportReport_Phrase_Amount, data.Amount));
                        }

                        // Produces one line per entry, such as "Wage: X, Info: Y, Period: Z,
                        // Amount: 10", with the optional parts omitted when empty.
                        var propertyText = properties.JoinToString(", ", i => i.Key + ": " + i.Value);
                        document.Elements.Add(new TextElement(document, propertyText));
                    }
                    // Blank line after each person's block of entries.
                    document.Elements.Add(new TextElement(document, Environment.NewLine));
                    }
                }
                // Extra blank line closing the details section.
                document.Elements.Add(new TextElement(document, Environment.NewLine));
            }

            return document;
        }
    }
}
