/*
 * Offers a contract-date command for production contracts. It lets the user pick activities in a
 * dialog and turns each picked activity into new contract dates through ContractDatesBL. The
 * caller runs it with a role contract and reads the result it returns.
 */
using System.Windows.Forms;
using Jalbeno.Contract;
using Jalbeno.Kontakt.Properties;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Contracts
{
    public class CreateActivityContractDateCommand : ICreateContractDateCommand
    {
        public CreateContractDateResult Run(ts_DataPersContractRolle contract)
        {
            var viewModel = new SelectActivitiesDialog(contract);

            DialogResult dr = viewModel.ShowDialog();
            // Any dialog result other than OK, such as Cancel or closing the window, counts as
            // failure and creates no dates.
            if (dr != DialogResult.OK)
            {
                return new CreateContractDateResult {Success = false};
            }

            return new CreateContractDateResult
                   {
                       Success = true,
                       ContractDates = ContractDatesBL.CreateNewContractDates(contract, viewModel.GetSelectedActivities())
                   };
        }

        public string Caption
        {
            get { return Resources.CreateActivityContractDateCommand_Caption; }
        }

        public ts_DataPersContractType.ts_VArt[] SupportedContractTypes
        {
            get
            {
                return new[]
                       {
                           ts_DataPersContractType.ts_VArt.Produktion
                       };
            }
        }
    }
}
