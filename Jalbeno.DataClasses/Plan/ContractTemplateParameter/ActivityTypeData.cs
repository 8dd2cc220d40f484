using System.Linq;
using System.Xml.Serialization;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Plan.ContractTemplateParameter
{
    /// <summary>A date a contract template adds to a role: the first or last activity of a type in the role's period.</summary>
    public class ActivityTypeData
    {
        public int ActivityTypeId { get; set; }

        [XmlIgnore]
        public ts_DataAuffTyp ActivityType
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.AuffTyp).FirstOrDefault(t => t.AuffTNr == ActivityTypeId); }
        }

        public Personal.ContractTemplateParameter.FirstOrLast FirstOrLast { get; set; }

        public bool IsMaturity { get; set; }

        public Personal.MaturityCostType? MaturityCostTypeValue { get; set; }

        public string MaturityDescription { get; set; }

        public bool IsCostingDate { get; set; }

        public string LookupId { get; set; }
    }
}
