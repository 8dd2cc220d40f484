/*
 * Builds a contract data sheet end to end and checks the performance counts it shows. The test
 * seeds one person, contract, season, work area, two activity types, four activities with their
 * casts and a performance-count formula configuration, all in one reserved key range. It then
 * clears the caches, writes a small Word template with merge fields, and runs the data builder and
 * the document builder on it. The seeding has to come before the cache clear, and the template has
 * to be saved before the builders read it. Both temporary files are removed in finally.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Aspose.Words;
using Jalbeno.Contract.DocumentBuilder;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.DataClasses.Formulas.Formulas.ShiftEntryFormulas;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Aspose.Word;
using Jalbeno.Tests.Aspose;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Contract
{
    public partial class ContractTests
    {
        /// <summary>The contract data sheet as 023's PrintContractDataSheetCommand builds it, on rows with keys 816000-816999.</summary>
        [Fact]
        public void DataSheetShowsTheCastCountOfTheContractsSeasonAndOfAPeriod()
        {
            // Result runs the body and gives back the values passed to Hand, so result[0] is the
            // sheet's text.
            string[] result = Result(() =>
            {
                ProgramStart.Login();
                TsDBA db = ts_evt.aktConnection;
                // PersContractPerso rows point at contracts and work areas, so they are removed by
                // contract key before TestRows.Delete clears those tables.
                db.ExecuteNonQuery("DELETE FROM PersContractPerso WHERE ContractID BETWEEN 816000 AND 816999");
                // Each "Table:Column" pair names a table and its key column, which the range is
                // applied to. This lets a rerun insert the same keys again.
                TestRows.Delete(db, 816000, 816999, "Personal:PersNr", "PersContract:ContractID", "Spielzeit:SpzNr", "DienstplanArten:DienstplanArtenId", "AB:ABId", "AuffTyp:AuffTNr", "Auff:AuffNr", "Besetzung:CastId", "FormulaConfiguration:FormulaConfigurationId");
                db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname) VALUES (816001, 'Floria', 'Rossi')");
                db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VertragBis) VALUES (816001, 816001, @p0, @p1)", new DateTime(2045, 9, 1), new DateTime(2046, 6, 30));
                db.ExecuteNonQuery("INSERT INTO Spielzeit (SpzNr, Name, Start, Ende) VALUES (816001, '2045/46', @p0, @p1)", new DateTime(2045, 8, 1), new DateTime(2046, 7, 31));
                db.ExecuteNonQuery("INSERT INTO DienstplanArten (DienstplanArtenId, Name, ShortName) VALUES (816001, 'Soloists', 'SO')");
                db.ExecuteNonQuery("INSERT INTO AB (ABId, Name, DienstplanArtenId) VALUES (816001, 'Soloists', 816001)");
                db.ExecuteNonQuery("INSERT INTO PersContractPerso (ContractID, ABId, IsMainWorkArea) VALUES (816001, 816001, TRUE)");
                // The two activity types differ only in CategoryID, and only activities of the
                // first type end up counted by the formula.
                db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name, CategoryID) VALUES (816001, 'Vorstellung', 1), (816002, 'Probe', 0)");
                // Performances on 10 and 20 September (the second month counted from the first Monday, 7 August)
                // and in March; a rehearsal in September, which the formula does not count.
                const string activity = "INSERT INTO Auff (AuffNr, Datum, AuffTNr) VALUES (@p0, @p1, @p2)";
                db.ExecuteNonQuery(activity, 816001, new DateTime(2045, 9, 10), 816001);
                db.ExecuteNonQuery(activity, 816002, new DateTime(2045, 9, 20), 816001);
                db.ExecuteNonQuery(activity, 816003, new DateTime(2046, 3, 3), 816001);
                db.ExecuteNonQuery(activity, 816004, new DateTime(2045, 9, 15), 816002);
                // Every activity gets a cast row of the same person, so the counts differ only by
                // activity type and date, not by casting.
                db.ExecuteNonQuery("INSERT INTO Besetzung (CastId, AuffNr, RolleId, PersNr) VALUES (816001, 816001, 816001, 816001), (816002, 816002, 816001, 816001), (816003, 816003, 816001, 816001), (816004, 816004, 816001, 816001)");
                var parameter = new StringWriter();
                // The formula reads its options from this XML: monthly periods, counting
                // performances.
                new XmlSerializer(typeof(BalancePeroidCastFormulaParameter)).Serialize(parameter, new BalancePeroidCastFormulaParameter { PeriodType = PeriodType.Month, CountType = CastCountType.Performances });
                // The configuration's Name is the key that the template's merge field names use
                // after "item_". The formula and parameter types are stored assembly-qualified so
                // they can be resolved from the row.
                db.ExecuteNonQuery("INSERT INTO FormulaConfiguration (FormulaConfigurationId, Code, Name, FormulaType, ParameterType, ParameterXml) VALUES (816001, 'PERF', 'Performances816001', @p0, @p1, @p2)",
                    typeof(BalancePeroidCastFormula).AssemblyQualifiedName, typeof(BalancePeroidCastFormulaParameter).AssemblyQualifiedName, parameter.ToString());
                // Without clearing both caches, the builders could read earlier data instead of
                // the rows just inserted.
                ts_evt.BasicCache.Clear();
                ts_evt.DataCache.Clear();

                string template = TestFiles.TempFile("docx");
                string sheet = TestFiles.TempFile("docx");
                var doc = new Document();
                var builder = new DocumentBuilder(doc);
                // The contract.person field stands outside the region; the fields between
                // TableStart and TableEnd of seasonsdata repeat once per season of the contract.
                builder.InsertField("MERGEFIELD contract.person", "«contract.person»");
                builder.Writeln(string.Empty);
                builder.InsertField("MERGEFIELD TableStart:seasonsdata", "«TableStart:seasonsdata»");
                builder.InsertField("MERGEFIELD season", "«season»");
                builder.Write(": ");
                // The name joins "formularesult", the configuration name and an optional period
                // with "§". Without a period the whole season is counted: 3 performances, with the
                // rehearsal left out.
                builder.InsertField("MERGEFIELD formularesult§item_Performances816001", "«formularesult»");
                builder.Write(", September: ");
                // Adding Period_2 restricts the count to the second monthly period, which holds
                // the first two performances, so this field yields 2.
                builder.InsertField("MERGEFIELD formularesult§item_Performances816001§Period_2", "«formularesult»");
                builder.InsertField("MERGEFIELD TableEnd:seasonsdata", "«TableEnd:seasonsdata»");
                doc.Save(template);
                try
                {
                    // As PrintContractDataSheetCommand builds it, without the season picker.
                    var buildParameters = new ContractDataSheetBuilderParameters { TemplateFile = template };
                    // The collection is loaded by the seeded contract's key, so the sheet covers
                    // exactly that contract.
                    var contracts = new ts_DataPersContract_C(db, 816001);
                    var data = new ContractDataSheetDataBuilder().GetData(contracts, buildParameters);
                    // The data builder collects the seasons and formula results, and the document
                    // builder merges them into the template named in the same parameters.
                    WordTools.Save(new ContractDataSheetDocumentBuilder().CreateDocument(data, buildParameters), sheet);

                    Hand(TestFiles.DocxText(sheet));
                }
                finally
                {
                    // The files are deleted even when building fails, so failed runs leave no
                    // temporary documents behind.
                    File.Delete(template);
                    File.Delete(sheet);
                }
            });

            // Trim drops the "|" separators that empty paragraphs at the ends leave. The middle
            // reads the season name, then 3 for the season and 2 for the period.
            Assert.Equal("Floria Rossi|2045/46: 3, September: 2", result[0].Trim('|'));
        }
    }
}
