/*
 * Supplies the order-export plan generator with its settings page names, field names, per-field
 * settings and condition types, and initial settings. Field lookups are passed to a single
 * OrderConverter built once without an order. The other members return fixed values or the plan's
 * own settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Infralution.Localization;
using Jalbeno.Core;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;
using Jalbeno.Order.Properties;

namespace Jalbeno.Order.Export {
    public class OrderExportPlanGeneratorConfiguration : Core.PlanGenerator.IPlanGeneratorConfiguration<DataClasses.Plan.ts_DataOrderExportPlan> {
        private readonly OrderConverter m_converter;

        /// <summary>
        /// Builds the converter with a null order and advances it once with MoveNext before any
        /// field query, so every lookup below works against that already advanced converter.
        /// </summary>
        public OrderExportPlanGeneratorConfiguration() {
            m_converter = new OrderConverter((ts_DataOrder)null);
            m_converter.MoveNext();
        }

        #region IPlanGeneratorConfiguration Members

        public string[] SettingsPages {
            get { return new[] { "ColumnSettingsPage", "ExportPlanSettingsPage", "GeneralPlanSettingsPage", "OrderExportPlanSettingsPage" }; }
        }

        public string[] GetSettingsControlNames(DataClasses.Plan.ts_DataOrderExportPlan plan) { return null; }

        public IDictionary<string, string> GetFieldNames() { return m_converter.GetFieldNamesAndDescriptions(); }

        public Type GetFieldSettingsType(string contentPath) { 
            return m_converter.GetConverterFieldSettingsType(contentPath);
        }

        public Type GetConditionType(string contentPath) {
            return m_converter.GetConditionType(contentPath);
        }

        /// <summary>
        /// Returns the plan's existing PlanSettings object rather than creating a new one; the
        /// period argument is not used.
        /// </summary>
        public object CreateNewSettings(DataClasses.Plan.ts_DataOrderExportPlan plan, Zeitraum period) { return plan.PlanSettings; }

        public string GetFilterSummary(DataClasses.Plan.ts_DataPlanSpalte column) { return string.Empty; }
        #endregion
    }
}
