using System;
using System.Collections.Generic;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.PlanGenerator
{
    /// <summary>What the plans of a kind offer: their settings pages, the fields (with their settings and condition types) and new settings.</summary>
    public interface IPlanGeneratorConfiguration<in TPlan>
    {
        /// <summary>The NameIdentifiers of the settings pages the plans show.</summary>
        string[] SettingsPages { get; }

        string[] GetSettingsControlNames(TPlan plan);

        /// <summary>The full field names with their descriptions.</summary>
        IDictionary<string, string> GetFieldNames();

        Type GetFieldSettingsType(string contentPath);

        Type GetConditionType(string contentPath);

        object CreateNewSettings(TPlan plan, Zeitraum period);

        string GetFilterSummary(ts_DataPlanSpalte column);
    }
}
