using System;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.CashCommand;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.DataModel
{
    /// <summary>A bonus or fee a contract earns (from a time sheet column): its account, cost unit, activity, wage type, period and value.</summary>
    public interface IRoleBonusFee
    {
        ts_DataPersContract Contract { get; }

        ts_DataZeitkonten TimeAccount { get; }

        /// <summary>The cost unit; null when it has none.</summary>
        ts_DataCostUnit CostUnit { get; }

        /// <summary>The activity; null when it has none.</summary>
        ts_DataAuff Activity { get; }

        /// <summary>The wage type; null when it has none.</summary>
        ts_DataWageType WageType { get; }

        Zeitraum Period { get; }

        double Value { get; }

        string Note { get; }
    }
}
