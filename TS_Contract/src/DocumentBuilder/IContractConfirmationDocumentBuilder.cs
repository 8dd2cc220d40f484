/*
 * Contract confirmation document builder contract: it turns a confirmation plus a template string
 * into an Aspose.Words document, and it lists the fields it can print.
 */
using System.Collections.Generic;
using Aspose.Words;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.DocumentBuilder
{
    internal interface IContractConfirmationDocumentBuilder
    {
        Document CreateDocument(ts_DataPersContractConfirmation contractConfirmation, string template);
        IEnumerable<IDocumentBuilderField> GetAvailableFields();
    }
}
