/*
 * Builds a Word data sheet for the given contracts from a template and hands it to the document
 * output service. CanExecute accepts only a PrintContractDataSheetCommandParameter that has a
 * template, and Execute repeats that check. Execute then fills builder parameters with the
 * template's document path. When the template's parameters ask for it, it also adds seasons chosen
 * in a dialog, which is seeded from a per-user setting and written back to it. Building and saving
 * the document happen inside a callback that receives the target file name from the output
 * service.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Contract.DocumentBuilder;
using Jalbeno.Core.Commands;
using Jalbeno.Core.PlanGenerator;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses.AttributeClasses;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Kontakt.Contracts;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Core.FieldConverter.Converter.Contract;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Aspose.Word;
using Jalbeno.Core.Services;
using Jalbeno.Core.Documents;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Kontakt.Commands
{
    public class PrintContractDataSheetCommand : ICommand
    {
        private readonly ISettingsService m_settingsService;
        private readonly IDocumentOutputService m_documentOutputService;

        public PrintContractDataSheetCommand(ISettingsService settingsService, IDocumentOutputService documentOutputService)
        {
            m_settingsService = settingsService;
            m_documentOutputService = documentOutputService;
        }

        public void Configure(ICommandConfiguration configuration)
        { }

        /// <summary>
        /// A null parameter, a wrong parameter type or a missing template gives false; Contracts is
        /// not checked here.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            var commandParameter = parameter as PrintContractDataSheetCommandParameter;
            if (commandParameter == null)
            {
                return false;
            }

            if (commandParameter.Template == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// verwendetes Setting für den Benutzer.  
        /// </summary>
        static readonly SettingsInfo ParameterSettingsInfo = new SettingsInfo()
        {
            Section = "PrintContractDataSheetParameter",
            Key = "SeasonsIds"
        };

        public void Execute(object parameter)
        {
            var commandParameter = parameter as PrintContractDataSheetCommandParameter;
            if (commandParameter == null || commandParameter.Template == null)
            {
                return;
            }

            var template = commandParameter.Template;

            var buildParameters = new ContractDataSheetBuilderParameters();
            buildParameters.TemplateFile = template.GetDokPath();

            var paraTemp = template.TemplateParameter as ContractDataSheetParameter;
            // If the template has no ContractDataSheetParameter or the picker is off, Seasons is
            // never assigned.
            if (paraTemp != null)
            {
                if (paraTemp.ShowSeasonPicker)
                {
                    // The setting holds the id string written below; with no stored value, the
                    // empty default is used.
                    string spzStr = m_settingsService.GetUserSetting(ParameterSettingsInfo, string.Empty);
                    var selectedSeasons = ts_evt.BasicCache.GetDataByPK<ts_DataSpielzeit>(ts_BasicData.Spielzeit, spzStr).ToList();

                    var dialog = new Jalbeno.Kontakt.Contracts.PrintContractDataSheetParameterDialog();
                    dialog.SelectedSeasons = selectedSeasons;
                    var dr = dialog.ShowDialog();
                    // Cancelling aborts the whole command, so neither the setting nor a document
                    // is written.
                    if (dr !=DialogResult.OK)
                    {
                        return;
                    }

                    selectedSeasons = dialog.SelectedSeasons;
                    // The selection is persisted before the document is built, so the next run
                    // preselects it even if building later fails.
                    m_settingsService.SetUserSetting(ParameterSettingsInfo, selectedSeasons.JoinIdString(s => s.SpzNr));
                    buildParameters.Seasons = selectedSeasons;
                }                
            }



            var contracts = commandParameter.Contracts;

            // The closure captures contracts and buildParameters, so data gathering, document
            // creation and saving run only when the output service invokes the handler with a file
            // name.
            FileOperationHandler operation = new FileOperationHandler(fileName =>
            {
                var contractDataBuilder = new ContractDataSheetDataBuilder();
                var data = contractDataBuilder.GetData(contracts, buildParameters);
                var contractDataSheetBuilder = new ContractDataSheetDocumentBuilder();
                var doc = contractDataSheetBuilder.CreateDocument(data, buildParameters);
                WordTools.Save(doc, fileName);
            });


           m_documentOutputService.SaveDocument(
                    Jalbeno.Framework.Tools.ts_FileTools.FileFormat.WORD, string.Empty, operation);
        }
    }

    /// <summary>
    /// Contracts is passed to the data builder exactly as given.
    /// </summary>
    public class PrintContractDataSheetCommandParameter
    {
        public ts_DataTemplate Template { get; set; }

        public IEnumerable<ts_DataPersContract> Contracts { get; set; }
    };


}
