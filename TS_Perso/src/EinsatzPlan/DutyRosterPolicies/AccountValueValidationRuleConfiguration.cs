/*
 * Holds one validation rule for duty roster entries, read from and written to XML attributes: an
 * account id, a threshold, a comparison operator and a message. PerformComparison tests a value
 * against the threshold, and ConfigurationInformation builds a display text from the same operator
 * and threshold.
 */
using System.Xml.Serialization;
using Jalbeno.DataClasses.Perso.DutyRosterPolicies;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Perso.EinsatzPlan.DutyRosterPolicies
{
    [XmlRoot()]
    public class AccountValueValidationRuleConfiguration : IDutyRosterEntryValidationRuleConfiguration
    {
        [XmlAttribute]
        public int AccountId
        {
            get; set;
        }

        [XmlAttribute]
        public double ComparisonValue
        {
            get; set;
        }

        [XmlAttribute]
        public ComparisonPredicate ComparisonOperator
        {
            get; set;
        }

        /// <summary>
        /// Gibt an, ob die als Parameter übergebene Zählerwert der vorgegebenen Vergleichsoperation
        /// genüge leistet.
        /// </summary>
        public bool PerformComparison(double value)
        {
            // The tested value is passed first and the configured threshold second, so for
            // operators that are not symmetric, swapping them changes the result.
            return ComparisonOperator.Evaluate(value, ComparisonValue);
        }

        /// <summary>
        /// Erzeugt eine Option des Dienstkalendereintragtypen, der im UI angezeigt wird.
        /// </summary>
        public string ConfigurationInformation
        {
            get
            {
                // The resource format string gets the operator's text as argument 0 and the
                // threshold as argument 1.
                return
                    string.Format(
                        Properties.Resources.AccountValueValidationRuleConfiguration_ConfigurationInformation,
                        ComparisonOperator.ConvertToString(), ComparisonValue);
            }
        }

        [XmlAttribute]
        public string Message
        {
            get;
            set;
        }
    }
}
