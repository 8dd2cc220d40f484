/*
 * Shows a modal dialog built from the given contract role and, when the user confirms with OK,
 * returns the dates the dialog collected. It also exposes a resource-based caption and the
 * contract types it serves.
 */
using System.Windows.Forms;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Contracts
{
    public class CreateRehearsalPaymentContractDateCommand : ICreateContractDateCommand
    {
        public CreateContractDateResult Run(ts_DataPersContractRolle contract)
        {
            AddRehearsalPaymentDateDialog dlg = new AddRehearsalPaymentDateDialog(contract);

            DialogResult result = dlg.ShowDialog();

            // Any result other than OK, including Cancel, yields failure with no dates.
            if (result != DialogResult.OK)
                return new CreateContractDateResult { Success = false };

            return new CreateContractDateResult { Success = true, ContractDates = dlg.ContractDates };
        }

        public string Caption
        {
            get { return Properties.Resources.CreateRehearsalPaymentContractDateCommand_Caption; }
        }

        public ts_DataPersContractType.ts_VArt[] SupportedContractTypes
        {
            get
            {
                // Besides Service, this lists the enum's default value, which is numeric zero.
                return new[]
                {
                    ts_DataPersContractType.ts_VArt.Service,
                    default(ts_DataPersContractType.ts_VArt)
                };
            }
        }
    }
}
