using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalbeno.DataClasses.Perso.DutyRosterPolicies
{
    /// <summary>The validation rules of duty roster entries of a kind of contracts.</summary>
    [XmlRoot("Policies")]
    public class DutyRosterPolicySettings
    {
        public DutyRosterPolicySettings()
        {
            Policies = new List<DutyRosterPolicy>();
        }

        [XmlElement("Policy")]
        public List<DutyRosterPolicy> Policies { get; set; }
    }
}
