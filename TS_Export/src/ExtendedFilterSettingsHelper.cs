/*
 * Keeps an ExtendedFilterSettings object as an XML string in one named field of an export's
 * filter, and copies those settings onto an activity filter. SetSettings serializes the settings
 * into the field's text and saves the field, creating and attaching a filter first if the export
 * has none. GetSettings reverses this and returns null when there is no filter, the field text is
 * empty or the XML cannot be read. ApplySettingsToActivityFilter does not touch storage; it copies
 * each enabled criterion and the publication flags onto the given filter.
 */
using System;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Kontakt;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Export
{
    public static class ExtendedFilterSettingsHelper
    {
        /// <summary>
        /// Name of the filter field that holds the serialized settings; GetSettings and SetSettings
        /// must use the same name to find each other's data.
        /// </summary>
        public const string ExtendedFilterSettingsFieldName = "ExtendedFilterSettings";

        [CanBeNull]
        public static ExtendedFilterSettings GetSettings([NotNull] ts_DataPlanExport export)
        {
            Requires.NotNull(export, "export");

            // Without a filter nothing can have been saved, so the result is null rather than an
            // empty settings object.
            if (export.Filter == null)
            {
                return null;
            }

            var extendedFilterSettingsField = export.Filter.getVerteilerFeld(ExtendedFilterSettingsFieldName);
            if (String.IsNullOrEmpty(extendedFilterSettingsField.TextBoxValue))
            {
                return null;
            }

            ExtendedFilterSettings settings;
            // Unreadable XML yields null instead of an exception, so callers treat corrupt
            // settings the same as missing ones.
            if (!ts_Serialization.TryDeserializeFromXmlString(extendedFilterSettingsField.TextBoxValue, out settings))
            {
                return null;
            }
            return settings;
        }

        public static void SetSettings([NotNull] ts_DataPlanExport export, [NotNull] ExtendedFilterSettings settings)
        {
            Requires.NotNull(export, "export");
            Requires.NotNull(settings, "settings");

            ts_DataVerteiler filter;

            // The new filter is saved and attached first, and the field is then always fetched
            // through export.Filter, so new and existing filters take the same path.
            if (export.Filter == null)
            {
                // create filter
                filter = new ts_DataVerteiler_C(ts_evt.aktConnection).GetNew();
                filter.Verteilername = "export";
                filter.SQL = "frmExport";
                filter.Save();
                export.Filter = filter;
            }

            var verteilerField = export.Filter.getVerteilerFeld(ExtendedFilterSettingsFieldName);

            // serialize to string
            verteilerField.TextBoxValue = ts_Serialization.SerializeToXmlString(settings);
            // Only the field is saved here; the export object itself is not saved by this method.
            verteilerField.Save();
        }

        public static void ApplySettingsToActivityFilter([NotNull] ActivityFilter activityFilter, [NotNull] ExtendedFilterSettings extendedFilterSettings)
        {
            Requires.NotNull(activityFilter, "activityFilter");
            Requires.NotNull(extendedFilterSettings, "extendedFilterSettings");

            // Each Use flag gates its criterion; when a flag is false, the activity filter keeps
            // whatever value it already had for that criterion.
            if (extendedFilterSettings.UseStagesFilter)
            {
                activityFilter.Stages = TreeViewHelper.GetStagesByNames(extendedFilterSettings.Stages, false);
            }

            if (extendedFilterSettings.UseActivityCategoriesFilter)
            {
                // All base categories are enabled so the chosen categories alone decide which ones
                // match.
                activityFilter.BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.All;
                activityFilter.Categories = TreeViewHelper.GetAuffTypesByNames(extendedFilterSettings.ActivityCategories, false);
            }
            if (extendedFilterSettings.UseOwnerGroupsFilter)
            {
                // Owner groups are stored as primary keys and resolved through the basic cache.
                activityFilter.OwnerGroups = ts_evt.BasicCache.GetDataForPks<ts_DataGroup>(ts_BasicData.Group,
                  extendedFilterSettings.OwnerGroups);
            }

            if (extendedFilterSettings.UseActivityStatusFilter)
            {
                activityFilter.Status = TreeViewHelper.GetActivityStatusByNames(extendedFilterSettings.ActivityStatusNames, false);
            }

            // Inverted: evaluating "not in press" means entries without press text are left out.
            activityFilter.WithNoPresseText = !extendedFilterSettings.EvaluateActivityNotInPress;
            // These flags are copied without any condition, so they always overwrite the activity
            // filter's earlier values.
            activityFilter.FilterByPublishInSale = extendedFilterSettings.EvaluateActivityPublishInSale;
            activityFilter.FilterByPublishInWeb = extendedFilterSettings.EvaluateActivityPublishInWeb;
            activityFilter.FilterByProductionPublishInWeb = extendedFilterSettings.EvaluateProductionPublishInWeb;
            activityFilter.FilterCastByProductionPublishCast = extendedFilterSettings.EvaluateProductionPublishCast;
        }
    }
}
