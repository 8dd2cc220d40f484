/*
 * Offers a contract-date command that shows a multi-select cast dialog for a role contract and
 * creates contract dates for the chosen cast members through ContractDatesBL.
 */
using System.Windows.Forms;
using Jalbeno.Contract;
using Jalbeno.Kontakt.Contracts.Pages;
using Jalbeno.Kontakt.Vertraege;
using Jalbeno.Kontakt.Properties;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Contracts
{
    public class CreateCastContractDateCommand : ICreateContractDateCommand
    {
        public CreateContractDateResult Run(ts_DataPersContractRolle contract)
        {
            // FilterCastWithContractDate is switched on for this dialog, and MultiSelect lets
            // several cast members be chosen at once, so one run can yield several dates.
            var dialog = new frmSelectCast(contract)
                         {
                             Text = RolesAndDatesPage_SR.SelectCastDialogTitle,
                             Description = RolesAndDatesPage_SR.SelectCastDialogDescription,
                             MultiSelect = true,
                             FilterCastWithContractDate = true
                         };
            // Dates are created only when the user confirms and at least one cast member is
            // selected. The OK check runs first, so SelectedCast is read only after a confirmed
            // dialog.
            if (DialogResult.OK == dialog.ShowDialog() && dialog.SelectedCast.Length > 0)
            {
                CreateContractDateResult result = new CreateContractDateResult
                    {
                        Success = true,
                        ContractDates = ContractDatesBL.CreateNewContractDates(contract, dialog.SelectedCast)
                    };
                return result;
            }
            return new CreateContractDateResult {Success = true};
        }

        public string Caption
        {
            get { return Resources.CreateCastContractDateCommand_Caption; }
        }

        public ts_DataPersContractType.ts_VArt[] SupportedContractTypes
        {
            get
            {
                return new[]
                       {
                           default(ts_DataPersContractType.ts_VArt)
                       };
            }
        }
    }
}
