/*
 * An empty marker interface, the type in which rule configuration data is created and passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso.DutyRosterPolicies
{
    public interface IDutyRosterEntryValidationRuleConfiguration
    {
    }
}
