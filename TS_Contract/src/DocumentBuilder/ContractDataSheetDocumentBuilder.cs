namespace Jalbeno.Contract.DocumentBuilder
{
    using System.Collections.Generic;

    using Aspose.Words;
    using Aspose.Words.MailMerging;

    using Jalbeno.Core.FieldConverter;
    using Jalbeno.Core.FieldConverter.Converter;
    using Jalbeno.Core.FieldConverter.Converter.Contract;
    using Jalbeno.Core.FieldConverter.Converter.Formulas;
    using Jalbeno.Framework.Aspose.Word;

    /// <summary>
    /// Contains methods to build the contract data sheet document.
    /// </summary>
    public class ContractDataSheetDocumentBuilder
    {
        /// <summary>
        /// Creates a new contract data sheet document based on the given data sheet data and builder parameters.
        /// </summary>
        /// <param name="contractSheetData">The contract data.</param>
        /// <param name="parameters">The data builder parameters.</param>
        /// <returns>A new <see cref="Document"/>.</returns>
        public Document CreateDocument(IEnumerable<ContractDataSheetData> contractSheetData, ContractDataSheetBuilderParameters parameters)
        {
            // The first template copy serves only as the container: its sections are cleared and
            // each contract's merged document is appended.
            var returnValue = new Document(parameters.TemplateFile);
            returnValue.Sections.Clear();

            foreach (var data in contractSheetData)
            {
                var doc = new Document(parameters.TemplateFile);
                // Each contract gets a fresh template copy so merge results do not carry over
                // between contracts.
                doc.MailMerge.CleanupOptions |= MailMergeCleanupOptions.RemoveEmptyParagraphs;

                // Season regions are merged first, so the later plain merges do not consume the
                // fields inside the season regions.
                WordTools.MailMergeWithRegions(doc, "seasonsdata", () => new FieldConverterDataSource(new BalancePeriodCastFormulaResultConverter(data.SeasonsData), "seasonsdata"));

                WordTools.ExecuteMailMerge(doc, new FieldConverterDataSource(new CommonDocumentDataConverter(new CommonDocumentData()), "document"));
                WordTools.ExecuteMailMerge(doc, new FieldConverterDataSource(new ContractDataSheetDataConverter(data), "ContractSheetData"));

                WordTools.ExecuteMailMerge(doc, new FieldConverterDataSource(new ContractConverter(data.Contract), "Contract"));

                // Execute expression converter at last.
                var converter = new FieldConverterDataSource(new ExpressionConverter(), "expression");
                WordTools.ExecuteMailMerge(doc, converter);

                // Regions left without data are removed before the document is appended.
                doc.Accept(new RemoveEmptyRegions());

                WordTools.AppendDoc(returnValue, doc, true);
            }

            return returnValue;
        }
    }
}
