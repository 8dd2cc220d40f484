/*
 * Holds the print-contract options as plain settable properties, made of boolean switches and
 * lists of name strings. UseDateMaturity is the only switch that starts true; every other boolean
 * starts false.
 */
using System.Collections.Generic;
using Jalbeno.Framework.Annotations;
using Jalbeno.DataClasses.AttributeClasses;

namespace Jalbeno.Budget
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers), SettingsInfo("BudgetSettings", "PrintContract")]
    public class PrintContractSettings
    {
        public PrintContractSettings()
        {
            // Set here so that a freshly built instance defaults to true, unlike all the other
            // flags.
            UseDateMaturity = true;
        }

        public bool WithAgency { get; set; }
        public bool WithChages { get; set; }
        public bool WithSocialCost { get; set; }
        public bool WithAgencySalesTax { get; set; }
        public bool WithMonthlyFee { get; set; }
        public bool WithCalculatedGuestFee { get; set; }
        /// <summary>
        /// The name lists stay null until they are assigned, because the class never creates them.
        /// </summary>
        public List<string> RoleTypeNames { get; set; }
        public List<string> ContractTypeNames { get; set; }
        public List<string> CastContractStatusNames { get; set; }
        public bool UseDateMaturity { get; set; }
        public List<string> ContractStatusNames { get; set; }
        public bool WithFeeSalesTax { get; set; }
    }
}
