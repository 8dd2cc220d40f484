/*
 * Holds the options for a costs and income report as plain auto-properties with no logic of their
 * own. The attributes only matter to component-model property browsers such as a PropertyGrid:
 * display names, descriptions and categories are resource keys resolved through the project's
 * ResourceManager by the Localized attribute classes. Boolean options go through
 * LocalizedBooleanConverter instead of the default converter. Properties marked Browsable(false)
 * are hidden from such browsers and must be set in code.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using C1.C1Report;
using DevExpress.Utils;
using System.ComponentModel;
using System.Windows.Forms;
using Infralution.Localization;
using Jalbeno.Core;
using Jalbeno.Dispo;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Budget;
using Jalbeno.Dispo.Forms;
using Jalbeno.Framework.Converter;
using Jalbeno.Framework;
using Jalbeno.DataClasses;
using Jalbeno.Framework.Exceptions;
using DevExpress.XtraEditors;

namespace Jalbeno.Budget
{
    public class PerformanceCostsIncomeRapportSettings
    {
        [LocalizedDisplayName("PerformanceCostsIncomeRapport_RenderReportType_DisplayName")]
        [LocalizedDescription("PerformanceCostsIncomeRapport_RenderReportType_Description")]
        [LocalizedCategory("Main_CategoryCaptionn")]
        public PerformanceCostsIncomeRapport.ReportType RenderReportType { get; set; }

        [LocalizedDisplayName("PerformanceCostsIncomeRapport_OnlySum_DisplayName")]
        [LocalizedDescription("PerformanceCostsIncomeRapport_OnlySum_Description")]
        [LocalizedCategory("Settings_CategoryCaption")]
        [TypeConverter(typeof(LocalizedBooleanConverter))]            
        public bool OnlySum { get; set; }

        [LocalizedDisplayName("PerformanceCostsIncomeRapport_InclVAt_DisplayName")]
        [LocalizedDescription("PerformanceCostsIncomeRapport_InclVAt_Description")]
        [LocalizedCategory("Settings_CategoryCaption")]
        [TypeConverter(typeof(LocalizedBooleanConverter))]            
        public bool InclVAt { get; set; }

        [LocalizedDisplayName("BudgetGroupBy_DisplayName")]
        [LocalizedDescription("BudgetGroupBy_Description")]
        [LocalizedCategory("Settings_CategoryCaption")]
        public BudgetGroupBy BudgetGroupBy { get; set; }

        /// <summary>
        /// Hidden from property browsers; stays null until code assigns it.
        /// </summary>
        [Browsable(false)]
        public String Header { get; set; }

        [LocalizedDisplayName("WithProductionLumpSums_DisplayName")]
        [LocalizedDescription("WithProductionLumpSums_Description")]
        [TypeConverter(typeof(LocalizedBooleanConverter))]
        [LocalizedCategory("Settings_CategoryCaption")]
        public bool WithProductionLumpSums { get; set; }            

        /// <summary>
        /// Hidden from browsers; like the other reference-typed auto-properties it starts as null,
        /// so readers must handle that case.
        /// </summary>
        [Browsable(false)]
        public ActivityFilter Filter { get; set; }

        /// <summary>
        /// Hidden from browsers and null by default; nothing here creates the list.
        /// </summary>
        [Browsable(false)]
        public IList<ts_DataCostCenter> CostCenters { get; set; }

        /// <summary>
        /// Has no localization attributes, so a browser shows it under its plain property name,
        /// with no description and no category.
        /// </summary>
        public bool PositionsWithoutCostCenters { get; set; }

        [LocalizedDisplayName("WithGuestNN_DisplayName")]
        [LocalizedDescription("WithGuestNN_Description")]
        [LocalizedCategory("Settings_CategoryCaption")]
        [TypeConverter(typeof(LocalizedBooleanConverter))]            
        public bool WithGuestNn { get; set; }

        /// <summary>
        /// Has no attributes, so a browser shows it unlocalized under its property name.
        /// </summary>
        public bool ShowBudget { get; set; }
    }
}
