/*
 * XML-serializable settings for the sum rule: which sum to check, a comparison operator with its
 * value, and a failure message. PerformComparison passes the checked value as the first argument
 * of Evaluate and ComparisonValue as the second. ConfigurationInformation builds a display text
 * from the sum, the operator and the value.
 */
using System.Xml.Serialization;
using DevExpress.Utils;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.DutyRosterPolicies;

using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Perso.EinsatzPlan.DutyRosterPolicies
{
	[XmlRoot]
	public class DutyRosterSumValueValidationRuleConfiguration : IDutyRosterEntryValidationRuleConfiguration
	{
		/// <summary>
		/// Left at its default, this makes the sum rule pass every entry.
		/// </summary>
		[XmlAttribute]
		public eSum ValidatingSum { get; set; }

		[XmlAttribute]
		public double ComparisonValue { get; set; }

		[XmlAttribute]
		public ComparisonPredicate ComparisonOperator { get; set; }

		/// <summary>
		/// Used as a format string whose "{0}" placeholder receives the computed sum.
		/// </summary>
		[XmlAttribute]
		public string Message { get; set; }

		public bool PerformComparison(double value)
		{
			return this.ComparisonOperator.Evaluate(value, this.ComparisonValue);
		}

		/// <inheritdoc />
		public string ConfigurationInformation
		{
			get
			{
				return string.Format(Properties.Resources.DutyRosterSumValueValidationRuleConfiguration_ConfigurationInformation,
					this.ValidatingSum.ConvertToString(),
					this.ComparisonOperator.ConvertToString(),
					this.ComparisonValue);
			}
		}
	}
}
