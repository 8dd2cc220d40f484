using System.Collections.Generic;
using Jalbeno.DataClasses.Plan.ContractTemplateParameter;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The parameters of a contract template (ts_DataTemplate.TemplateParameter): the dates it adds to a contract's roles.</summary>
    public class ContractTemplateParameter
    {
        public ContractTemplateParameter()
        {
            SmartAddContractDatesData = new List<ActivityTypeData>();
            SmartAddSimpleContractDatesData = new List<SimpleDateData>();
        }

        public List<ActivityTypeData> SmartAddContractDatesData { get; set; }

        public List<SimpleDateData> SmartAddSimpleContractDatesData { get; set; }

        /// <summary>Whether the first or the last matching activity of the period is taken.</summary>
        public enum FirstOrLast
        {
            First = 0,
            Last = 1
        }
    }
}
