/*
 * Prints the grid of a contract list control through the shared grid print dialog and remembers
 * the columns the user chose. The dialog gets a default file name in the documents storage folder
 * and resource captions, and it is seeded with the last stored column selection. After the dialog
 * closes, that selection is stored again as a per-user setting.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms.Printing;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses.AttributeClasses;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Contracts;
using Jalbeno.Kontakt.Vertraege;

namespace Jalbeno.Kontakt.Commands
{
    public class PrintContractListCommand : ICommand
    {
        private static readonly SettingsInfo PrintSettingsInfo = new SettingsInfo()
        {
            Section = "ContractManagement",
            Key = "PrintSettings"
        };

        private readonly ISettingsService m_settingsService;

        public PrintContractListCommand(ISettingsService settingsService)
        {
            m_settingsService = settingsService;
        }

        public void Configure(ICommandConfiguration configuration)
        { }

        public bool CanExecute(object parameter)
        {
            // Only a ctrlVertragsListe instance passes; null fails the type test.
            return parameter is ctrlVertragsListe;
        }

        public void Execute(object parameter)
        {
            var ctrlVLST = parameter as ctrlVertragsListe;
            if (ctrlVLST == null)
            {
                return;
            }

            var grid = ctrlVLST.Grid;
            var options = new GridPrintOptions();
            options.FileName = Path.Combine(ts_FileTools.GetDocumentsStorage(), frmVertragsSuche_SR.PrintedFileName);
            options.DialogCaption = frmVertragsSuche_SR.PrintContractsDialog_Caption;

            var printDialog = new frmGridPrintDialog(grid, options);
            printDialog.Text = frmVertragsSuche_SR.PrintContractDialog_Title;

            // A null result means nothing is saved yet, and the dialog keeps its own column
            // choice.
            var setting = m_settingsService.GetUserSetting<List<string>>(PrintSettingsInfo, null);
            if (setting != null)
            {
                printDialog.SelectedColumns = setting;
            }

            printDialog.ShowDialog();
            // The dialog result is ignored, so a cancelled dialog still overwrites the stored
            // columns.
            m_settingsService.SetUserSetting(PrintSettingsInfo, printDialog.SelectedColumns);
        }
    }
}
