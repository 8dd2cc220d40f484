/*
 * Keeps a set of duty roster validation rules, given once at construction.
 */
using System.Collections.Generic;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
	public class DutyRosterValidator : IRuleValidator
	{
		private readonly HashSet<IValidationRule> m_validationRules;

		public DutyRosterValidator(HashSet<IValidationRule> validationRules)
		{
			// Stores the caller's set itself, not a copy.
			this.m_validationRules = validationRules;
		}
	}
}
