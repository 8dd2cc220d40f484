/*
 * Offers a contract-date command that creates a single contract date by hand in a dialog for the
 * given role contract.
 */
using System.Windows.Forms;
using Jalbeno.Contract;
using Jalbeno.Kontakt.Properties;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Contracts
{
    public class CreateSimpleContractDateCommand : ICreateContractDateCommand
    {
        public CreateContractDateResult Run(ts_DataPersContractRolle contract)
        {
            var viewModel = new AddContractDateDialog(contract);

            DialogResult dr = viewModel.ShowDialog();
            // Anything but OK yields a failed result with no dates.
            if (dr != DialogResult.OK)
            {
                return new CreateContractDateResult { Success = false };
            }

            // The one date the dialog built is wrapped in a one-element array, so callers get the
            // same sequence shape as the commands that create several dates.
            return new CreateContractDateResult
            {
                Success = true,
                ContractDates = new[] { viewModel.ContractDate }
            };
        }

        public string Caption
        {
            get { return Resources.CreateSimpleContractDateCommand_Caption; }
        }

        public ts_DataPersContractType.ts_VArt[] SupportedContractTypes
        {
            get
            {
                // Offered for unspecified and production contracts, as well as for the enum's
                // default value.
                return new[]
                       {
                           ts_DataPersContractType.ts_VArt.Unspecified,
                           ts_DataPersContractType.ts_VArt.Produktion,
                           default(ts_DataPersContractType.ts_VArt)
                       };
            }
        }
    }
}
