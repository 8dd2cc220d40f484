using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// Turns the node names a filter tree stored back into data: stage and category numbers, state
    /// names. With no names, allIfEmpty gives all items, otherwise none.
    /// </summary>
    public static class TreeViewHelper
    {
        /// <summary>The stages that have activities.</summary>
        public static List<ts_DataBuehne> GetAllStages()
        {
            return new ts_DataBuehne_C(ts_evt.aktConnection, new Zeitraum(DateTime.MinValue, DateTime.MaxValue));
        }

        public static IEnumerable<ts_DataAuffTyp> GetAllActivityCategories()
        {
            return ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.T_AUFF_TYP);
        }

        public static List<ts_DataBuehne> GetStagesByNames(List<string> names, bool allIfEmpty)
        {
            return ByNames(GetAllStages(), s => s.Nr.ToString(), names, allIfEmpty);
        }

        public static List<ts_DataAuffTyp> GetAuffTypesByNames(List<string> names, bool allIfEmpty)
        {
            return ByNames(GetAllActivityCategories(), c => c.AuffTNr.ToString(), names, allIfEmpty);
        }

        public static List<ts_AuffStatus> GetActivityStatusByNames(List<string> names, bool allIfEmpty)
        {
            return ByNames(Enum.GetValues(typeof(ts_AuffStatus)).Cast<ts_AuffStatus>(), s => s.ToString(), names, allIfEmpty);
        }

        /// <summary>The owner groups of the names (group names); none for no names.</summary>
        public static List<ts_DataGroup> GetGroupsByNames(List<string> names)
        {
            return ByNames(ts_evt.BasicCache.GetData_C<ts_DataGroup_C>(ts_BasicData.Group), g => g.Name, names, false);
        }

        /// <summary>The names of the named activity categories, separated by ", ".</summary>
        public static string GetActivityTypesCaptions(List<string> names)
        {
            return string.Join(", ", GetAuffTypesByNames(names, false).Select(c => c.Name));
        }

        private static List<T> ByNames<T>(IEnumerable<T> items, Func<T, string> name, List<string> names, bool allIfEmpty)
        {
            if (names == null || names.Count == 0)
                return allIfEmpty ? items.ToList() : new List<T>();
            return items.Where(i => names.Contains(name(i))).ToList();
        }
    }
}
