/*
 * Offers a contract-date command that matches a role contract against template dates, lets the
 * user tick which matches to keep, and creates contract dates from them. Activity-based matches
 * and simple template matches are fetched separately from ContractDatesBL. Both are shown together
 * in one dialog and turned back into dates by kind.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Contract;
using Jalbeno.Kontakt.Properties;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Contracts
{
    public class CreateTemplateContractDatesCommand : ICreateContractDateCommand
    {
        public CreateContractDateResult Run(ts_DataPersContractRolle contract)
        {
            IList<MatchedActivityTemplateDateData> matchedActivityDates = ContractDatesBL.GetMatchedActivityTemplateDates(contract);
            IList<MatchedSimpleTemplateDateData> matchedSimpleDates = ContractDatesBL.GetMatchedSimpleTemplateDatesData(contract);

            var dialog = new MatchedTemplateDatesDialog();
            // Both lists are handed to the dialog before it is shown, because the checked items
            // are read back from it afterwards.
            dialog.SetMatchedData(matchedActivityDates, matchedSimpleDates);
            
            if (DialogResult.OK == dialog.ShowDialog())
            {
                // Both create calls run here. Concat then yields the activity-based dates first
                // and the simple ones after, each time the result is enumerated.
                return new CreateContractDateResult
                       {
                           Success = true,
                           ContractDates = ContractDatesBL.CreateNewContractDates(contract, dialog.GetCheckedActivityDatesData())
                               .Concat(ContractDatesBL.CreateNewContractDates(contract, dialog.GetCheckedSimpleDatesData()))
                       };
            }
            return new CreateContractDateResult {Success = false};
        }

        public string Caption
        {
            get { return Resources.CreateTemplateContractDatesCommand_Caption; }
        }

        public ts_DataPersContractType.ts_VArt[] SupportedContractTypes
        {
            get
            {
                return new[]
                       {
                           ts_DataPersContractType.ts_VArt.Produktion,
                           default(ts_DataPersContractType.ts_VArt)
                       };
            }
        }
    }
}
