namespace Jalbeno.DataClasses.Perso.DutyRosterPolicies
{
    /// <summary>A rule (by the name it is registered under) with its configuration as XML.</summary>
    public class DutyRosterPolicy
    {
        public string ValidationRuleId { get; set; }

        public string ValidationRuleConfiguration { get; set; }
    }
}
