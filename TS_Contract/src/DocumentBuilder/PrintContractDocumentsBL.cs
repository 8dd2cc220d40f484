/*
 * Builds Aspose.Words documents for a contract confirmation and saves them as PDF through the
 * document output service. A template is found first: contract documents use the contract's
 * effective template, and every other type opens a selector dialog filtered by the matching report
 * type. A builder is then resolved from the dependency container by document type and fills the
 * template. Failures are logged and shown to the user rather than rethrown, so callers see a null
 * document or no saved file. A separate path prints every field a document type offers into a
 * blank document.
 */
using System;
using Aspose.Words;
using Jalbeno.Contract.Properties;
using Jalbeno.Core.Documents;
using Jalbeno.Core.Forms.Views;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;
using Jalbeno.Core;
using Common.Logging;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Framework;
using Jalbeno.DataClasses;
using System.Collections.Generic;

namespace Jalbeno.Contract.DocumentBuilder
{
  public static class PrintContractDocumentsBL
  {
    /// <summary>
    /// Returns null when no template is available, either because the user cancelled or because an
    /// error was already shown, or when building fails.
    /// </summary>
    [CanBeNull]
    public static Document CreateDocument(ts_DataPersContractConfirmation confirmation)
    {
      ts_DataTemplate template = GetTemplateForContractConfirmation(confirmation);

      if (template == null)
      {
        return null;
      }

      return CreateDocument(confirmation, template);
    }

    /// <summary>
    /// Build failures, including an unmapped document type, are logged and shown here, and the
    /// result stays null.
    /// </summary>
    [CanBeNull]
    private static Document CreateDocument([NotNull] ts_DataPersContractConfirmation confirmation, [NotNull] ts_DataTemplate template)
    {
      Requires.NotNull(confirmation, "confirmation");
      Requires.NotNull(template, "template");

      Document result = null;

      try
      {
        // GetDocumentBuilder throws ArgumentOutOfRangeException for unmapped types, which ends up
        // in the catch below.
        IContractConfirmationDocumentBuilder builder = GetDocumentBuilder(confirmation.DocumentType);

        // The builder gets the template's file path from GetDokPath, not the template object
        // itself.
        result = builder.CreateDocument(confirmation, template.GetDokPath());
      }
      catch (Exception exc)
      {
        // The logger and message service are resolved only on failure.
        var log = Dependency.Resolve<ILog>();
        log.Error(m => m(Resources.PrintContractDocumentsBL_PrintDocumentFailed), exc);
        var messageService = Dependency.Resolve<IMessageService>();
        messageService.ShowError(Resources.PrintContractDocumentsBL_PrintDocumentFailed, exc);
      }

      return result;
    }

    /// <summary>
    /// The whole flow sits inside the try, so errors from template selection are reported too;
    /// nothing is saved when the template or the document comes back null.
    /// </summary>
    public static void PrintDocument([NotNull] ts_DataPersContractConfirmation confirmation)
    {
      Requires.NotNull(confirmation, "confirmation");

      try
      {
        ts_DataTemplate template = GetTemplateForContractConfirmation(confirmation);

        if (template == null)
        {
          return;
        }

        Document doc = CreateDocument(confirmation, template);

        if (doc == null)
        {
          return;
        }

        var documentOutputService = Dependency.Resolve<IDocumentOutputService>();
        // The output service supplies the target file name; the callback writes the already built
        // document to it, and the template's report type as a string goes along with the PDF
        // format.
        documentOutputService.SaveDocument(ts_FileTools.FileFormat.PDF, template.ReportType.ConvertToString(), name => doc.Save(name));
      }
      catch (Exception exc)
      {
        var log = Dependency.Resolve<ILog>();
        log.Error(m => m(Resources.PrintContractDocumentsBL_PrintDocumentFailed), exc);
        var messageService = Dependency.Resolve<IMessageService>();
        messageService.ShowError(Resources.PrintContractDocumentsBL_PrintDocumentFailed, exc);
      }
    }

    /// <summary>
    /// Null means either a silent user cancel or a missing template that has already been reported
    /// to the user with an error message.
    /// </summary>
    [CanBeNull]
    private static ts_DataTemplate GetTemplateForContractConfirmation([NotNull] ts_DataPersContractConfirmation confirmation)
    {
      ts_DataTemplate template;

      if (confirmation.DocumentType == ts_DataPersContractConfirmation.ts_DocumentType.Contract)
      {
        // Contract documents never open the selector; they rely on the template configured for the
        // contract.
        template = confirmation.Contract.TemplateEffective;

        if (template == null)
        {
          // The message names the contract type so the user knows which configuration lacks a
          // template.
          Dependency.Resolve<IMessageService>().ShowError(string.Format(Resources.PrintContractDocumentsBL_TemplateOfContractNotSet, confirmation.Contract.ContractType.Name));
          return null;
        }
      }
      else
      {
        tsReportType selectedReportType = ConvertDocumentTypeToReportType(confirmation.DocumentType);

        // The dialog offers only templates for the report type mapped from the document type, for
        // example Reminder gives Contract_Remind, in PDF format.
        TemplateDialogResult result = SelectTemplateDialog.ShowTemplateSelector(selectedReportType, ts_FileTools.FileFormat.PDF);

        // Cancel returns null with no message, unlike the no-template case below.
        if (result.CanceledByUser)
        {
          template = null;
          return null;
        }

        if (result.Template != null)
        {
          template = result.Template;
          return template; 
        }

        // Reached only when the dialog was neither cancelled nor returned a template.
        Dependency.Resolve<IMessageService>().ShowError(string.Format(Resources.PrintContractDocumentsBL_TemplateForDocumentTypeNotSet, selectedReportType.ConvertToString()));
        template = null;
        return null;
      }

      return template;
    }

    /// <summary>
    /// Maps the document type to a builder class and resolves it from the container, so the
    /// builder's own dependencies are injected; for example Reminder resolves
    /// DataConfirmationBuilder, and FormsOfContract shares ContractBuilder with Contract.
    /// </summary>
    private static IContractConfirmationDocumentBuilder GetDocumentBuilder(ts_DataPersContractConfirmation.ts_DocumentType documentType)
    {
      Type builderType;

      switch (documentType)
      {
        case ts_DataPersContractConfirmation.ts_DocumentType.Request:
          builderType = typeof(ContractRequestBuilder);
          break;

        case ts_DataPersContractConfirmation.ts_DocumentType.Contract:
        case ts_DataPersContractConfirmation.ts_DocumentType.FormsOfContract:
          builderType = typeof (ContractBuilder);
          break;

        case ts_DataPersContractConfirmation.ts_DocumentType.Cancellation:
        case ts_DataPersContractConfirmation.ts_DocumentType.Confirmation:
        case ts_DataPersContractConfirmation.ts_DocumentType.ConfirmationExWork:
        case ts_DataPersContractConfirmation.ts_DocumentType.Reminder:
          builderType = typeof(DataConfirmationBuilder);
          break;

        default:
          // A new document type needs a case here and in ConvertDocumentTypeToReportType, or both
          // throw.
          throw new ArgumentOutOfRangeException(nameof(documentType));
      }

      return (IContractConfirmationDocumentBuilder)Dependency.Resolve(builderType);
    }

    /// <summary>
    /// Each document type maps to exactly one report type; FormsOfContract maps to
    /// Contract_Application even though it is built by ContractBuilder.
    /// </summary>
    private static tsReportType ConvertDocumentTypeToReportType(ts_DataPersContractConfirmation.ts_DocumentType documentType)
    {
      switch (documentType)
      {
        case ts_DataPersContractConfirmation.ts_DocumentType.Request:
          return tsReportType.ContractRequest;

        case ts_DataPersContractConfirmation.ts_DocumentType.Contract:
          return tsReportType.Contract;

        case ts_DataPersContractConfirmation.ts_DocumentType.Cancellation:
          return tsReportType.Contract_Cancel;

        case ts_DataPersContractConfirmation.ts_DocumentType.Confirmation:
          return tsReportType.Contract_Confirm;

        case ts_DataPersContractConfirmation.ts_DocumentType.ConfirmationExWork:
          return tsReportType.Contract_ConfirmExworks;

        case ts_DataPersContractConfirmation.ts_DocumentType.Reminder:
          return tsReportType.Contract_Remind;

        case ts_DataPersContractConfirmation.ts_DocumentType.FormsOfContract:
          return tsReportType.Contract_Application;

        default:
          throw new ArgumentOutOfRangeException(nameof(documentType));
      }
    }

    /// <summary>
    /// Writes a reference PDF listing every field the builder for this document type supports; no
    /// template or confirmation is involved.
    /// </summary>
    public static void PrintAvailableDocumentFields(ts_DataPersContractConfirmation.ts_DocumentType documentType)
    {
      var documentOutputService = Dependency.Resolve<IDocumentOutputService>();

      documentOutputService.SaveDocument(ts_FileTools.FileFormat.PDF, documentType.ConvertToString(),
        name =>
          {
            // The builder is resolved inside the callback, so it is created only when the output
            // service actually saves.
            IContractConfirmationDocumentBuilder builder = GetDocumentBuilder(documentType);
            var document = new Document();
            var documentBuilder = new Aspose.Words.DocumentBuilder(document);

            IEnumerable<IDocumentBuilderField> fields = builder.GetAvailableFields();

            foreach (IDocumentBuilderField field in fields)
            {
              // Each field prints at level 0, and the two "\v" characters, Word's line-break
              // control character, put space between consecutive fields.
              field.Print(documentBuilder, 0);
              documentBuilder.Write("\v\v");
            }

            document.Save(name);
          });
    }
  }
}
