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

        /// <summary>The activity types of the node names (type numbers, or "c" and a category's number for all its types).</summary>
        public static List<ts_DataAuffTyp> GetAuffTypesByNames(this IEnumerable<string> names, bool allIfEmpty)
        {
            List<string> list = names == null ? null : names.ToList();
            if (list == null || list.Count == 0)
                return allIfEmpty ? GetAllActivityCategories().ToList() : new List<ts_DataAuffTyp>();
            return list.SelectMany(n => GetAuffTypByName(n, false)).Distinct().ToList();
        }

        /// <summary>The activity types of one node name: the type with the number, or all types of the category "c" and a number names.</summary>
        public static List<ts_DataAuffTyp> GetAuffTypByName(string name, bool allIfEmpty)
        {
            if (string.IsNullOrEmpty(name))
                return allIfEmpty ? GetAllActivityCategories().ToList() : new List<ts_DataAuffTyp>();
            if (name.StartsWith("c", StringComparison.Ordinal))
                return GetAllActivityCategories().Where(t => "c" + t.CategoryID == name).ToList();
            return GetAllActivityCategories().Where(t => t.AuffTNr.ToString() == name).ToList();
        }

        /// <summary>The node name standing for all activity types of the category.</summary>
        public static string GetNameForCategory(ts_Category category)
        {
            return "c" + (int)category;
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

        /// <summary>The name of the first group of the module; null when it has none or for no module.</summary>
        public static string GetNameByModul(ts_Module modul)
        {
            if (modul == ts_Module.Null)
                return null;
            return ts_evt.BasicCache.GetData_C<ts_DataGroup_C>(ts_BasicData.Group).Where(g => g.Modul == modul).Select(g => g.Name).FirstOrDefault();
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
