/*
 * Builds a contract page from three controls: the basic terms and ensemble details at the top, and
 * below them a fee list limited to monthly, evening and flat fees. Each control is also added to
 * ContractControls, in the same top-to-bottom order.
 */
using System.Windows.Forms;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Contracts.Pages
{
    /// <summary>
    /// The contract page of a chorus or ballet contract (ChorInfoPage, BalletInfoPage): the basic terms,
    /// the department and position, and the monthly, evening and flat fees.
    /// </summary>
    internal abstract class CollectiveInfoPage : ContractDetailsPage
    {
        private readonly ContractBasicsControl contractBasicsControl1;
        private readonly EnsembleContractControl ensembleContractControl1;
        private readonly SalaryControl salaryControl;

        protected CollectiveInfoPage()
        {
            contractBasicsControl1 = new ContractBasicsControl { Name = "contractBasicsControl1", Dock = DockStyle.Top };
            ensembleContractControl1 = new EnsembleContractControl { Name = "ensembleContractControl1", Dock = DockStyle.Top };
            salaryControl = new SalaryControl
                            {
                                Name = "salaryControl",
                                Dock = DockStyle.Fill,
                                FeeEntryTypes = ts_DataPersContractRolle.FeeEntryType.MonatsGage
                                                | ts_DataPersContractRolle.FeeEntryType.AbendGage
                                                | ts_DataPersContractRolle.FeeEntryType.Pauschalgage
                            };
            // Docking works from the last added control: the Fill control goes in first so it
            // takes what the two Top controls leave, and contractBasicsControl1, added last, ends
            // up topmost.
            Controls.Add(salaryControl);
            Controls.Add(ensembleContractControl1);
            Controls.Add(contractBasicsControl1);

            ContractControls.Add(contractBasicsControl1);
            ContractControls.Add(ensembleContractControl1);
            ContractControls.Add(salaryControl);
        }
    }
}
