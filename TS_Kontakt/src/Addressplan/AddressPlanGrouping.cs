/*
 * Builds a fixed catalogue of grouping options for address plans, keyed first by cast selection
 * and then by grouping kind, and serves lookups from it. The static constructor asks
 * GetPossibleAddressPlanGroupings for the option list of each cast selection and stores it in
 * m_groupings. Contract-based plans get a workarea grouping in front of the person groupings, and
 * every other selection gets only the person groupings. Each option is an AddressPlanGrouping<T>
 * with two delegates: GroupFunc decides from the previous and current row whether a new group
 * starts, and GroupHeaderFunc produces that group's caption.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Kontakt.Addressplan
{
    /// <summary>
    /// Non-generic base so that options for different row types can share one dictionary; a caller
    /// has to cast to AddressPlanGrouping&lt;T&gt; with the matching row type to reach the
    /// delegates.
    /// </summary>
    public class AddressPlanGrouping
    {
        public virtual ts_DataAddressPlan.GroupingEnum Group
        {
            get;
            protected set;
        }

        public virtual string Name
        {
            get;
            protected set;
        }

        #region static part

        /// <summary>
        /// Runs once before the class is first used and fills m_groupings for every value
        /// ts_Tools.EnumToList yields for CastSelection; plans.Add throws if one selection's list
        /// holds the same GroupingEnum twice, which would fail the type initializer.
        /// </summary>
        static AddressPlanGrouping()
        {
            m_groupings = new Dictionary<ts_DataAddressPlan.CastSelection, Dictionary<ts_DataAddressPlan.GroupingEnum, AddressPlanGrouping>>();
            ts_Tools.EnumToList<ts_DataAddressPlan.GroupingEnum>();
            foreach (var item in ts_Tools.EnumToList<ts_DataAddressPlan.CastSelection>())
            {
                var plans = new Dictionary<ts_DataAddressPlan.GroupingEnum, AddressPlanGrouping>();
                m_groupings[item.Key] = plans; // a selection of several names (ts_DataAddressPlan.CastSelection) is listed once

                // Each call below builds new option objects, so no AddressPlanGrouping instance is
                // shared between two selections.
                var possibleGroupings = GetPossibleAddressPlanGroupings(item.Key);
                foreach (var grouping in possibleGroupings)
                {
                    plans.Add(grouping.Group, grouping);
                }
            }
        }

        /// <summary>
        /// Only ContractBased gets the contract list; PersonBased, CastBased, CrewBased and any
        /// other value fall back to the person-based groupings.
        /// </summary>
        private static IEnumerable<AddressPlanGrouping> GetPossibleAddressPlanGroupings(ts_DataAddressPlan.CastSelection planTyp)
        {
            switch (planTyp)
            {
                case ts_DataAddressPlan.CastSelection.PersonBased:
                    return GetGroupingsPersonBased();
                case ts_DataAddressPlan.CastSelection.CastBased:
                    return GetGroupingsPersonBased();
                case ts_DataAddressPlan.CastSelection.ContractBased:
                    return GetGroupingsContractBased();
                case ts_DataAddressPlan.CastSelection.CrewBased:
                    return GetGroupingsPersonBased();
                default:
                    break;
            }

            return GetGroupingsPersonBased();
        }

        /// <summary>
        /// Returns four options over ts_DataPersonal rows. In each GroupFunc the first argument is
        /// the previous row, and a null there starts a group. ByContactCategory and
        /// ByContactCategorySort start a group whenever the category name, or its Sort value,
        /// differs from the previous row's.
        /// </summary>
        private static IEnumerable<AddressPlanGrouping> GetGroupingsPersonBased()
        {
            // ByName compares upper-cased first letters when both surnames are non-empty: "Meier"
            // after "müller" gives M and M, so no new group. If either surname is empty, it starts
            // a group when the old one is empty and the new one is not, or when the lengths
            // differ: "" then "Abel" and "Abel" then "" both start one, two empty surnames do not.
            var result = new List<AddressPlanGrouping>
                             {
                                 new AddressPlanGrouping<ts_DataPersonal>
                                 (ts_DataAddressPlan.GroupingEnum.None.ConvertToString(), ts_DataAddressPlan.GroupingEnum.None)
                                     {
                                         // None never reports a group change and yields an empty
                                         // caption.
                                         GroupFunc = (a, b) => false,
                                         GroupHeaderFunc = (a, b) => string.Empty
                                     },
                                     
                                 new AddressPlanGrouping<ts_DataPersonal>
                                 (ts_DataAddressPlan.GroupingEnum.ByName.ConvertToString(),  ts_DataAddressPlan.GroupingEnum.ByName)
                                     {
                                         GroupFunc = (oldPerson, currentPerson) => oldPerson == null || 
                                             (oldPerson.Nachname.Length > 0 && currentPerson.Nachname.Length > 0
                                                 ? oldPerson.Nachname.Substring(0, 1).ToUpper() != currentPerson.Nachname.Substring(0, 1).ToUpper() 
                                                 : oldPerson.Nachname.Length == 0 && currentPerson.Nachname.Length > 0 ||  oldPerson.Nachname.Length != currentPerson.Nachname.Length),  
                                         
                                         GroupHeaderFunc = (a, b) => a.Nachname.Left(1).ToUpper()
                                        
                                     },

                                  new AddressPlanGrouping<ts_DataPersonal>
                                 ( ts_DataAddressPlan.GroupingEnum.ByContactCategory.ConvertToString(),  ts_DataAddressPlan.GroupingEnum.ByContactCategory)
                                     {
                                         GroupFunc =(oldPerson ,currentPerson) => oldPerson == null || oldPerson.ContactCategory.ContactCategoryName != currentPerson.ContactCategory.ContactCategoryName,
                                         GroupHeaderFunc = (a, b) => a.ContactCategory.ContactCategoryName
                                     },

                                  new AddressPlanGrouping<ts_DataPersonal>
                                 ( ts_DataAddressPlan.GroupingEnum.ByContactCategorySort.ConvertToString(),  ts_DataAddressPlan.GroupingEnum.ByContactCategorySort)
                                     {
                                         GroupFunc = (oldPerson ,currentPerson) => oldPerson == null || oldPerson.ContactCategory.Sort != currentPerson.ContactCategory.Sort,
                                         GroupHeaderFunc = (a, b) =>
                                             {
                                                 // The caption covers every category in the whole row
                                                 // sequence b that shares this row's Sort value:
                                                 // "Solo" and "Chor" both with Sort 2 give "Chor /
                                                 // Solo". Distinct relies on the category type's own
                                                 // equality.
                                                 var categories = b.Select(per => per.ContactCategory)
                                                     .Distinct()
                                                     .Where(x => x.Sort == a.ContactCategory.Sort)
                                                     .OrderBy(c => c.ContactCategoryName)
                                                     .JoinToString(" / ", c => c.ContactCategoryName);

                                                return categories;
                                                    
                                             }
                                 }
                             };

            return result;
        }

        /// <summary>
        /// Contract options work on ts_DataPersContract rows; the workarea option comes first and
        /// the person-based options follow.
        /// </summary>
        private static IEnumerable<AddressPlanGrouping> GetGroupingsContractBased()
        {
            var result = new List<AddressPlanGrouping>
                             {
                                 new AddressPlanGrouping<ts_DataPersContract>(Jalbeno.Kontakt.Properties.Resources.AddressPlanGrouping_WorkareaGroupingCaption, ts_DataAddressPlan.GroupingEnum.ByWorkarea)
                                     {
                                         // A group starts when the previous row is null or has no
                                         // ContractPerso, when the current row has none, or when
                                         // the two Arbeitsbereich values differ by !=; the ||
                                         // short-circuit keeps a null b.ContractPerso from being
                                         // dereferenced. Rows without ContractPerso get the
                                         // resource caption for no work area.
                                         GroupFunc = (a, b) => a != null
                                                               && a.ContractPerso != null
                                                                   ? a.ContractPerso != null && b.ContractPerso == null ||
                                                                     a.ContractPerso.Arbeitsbereich !=
                                                                     b.ContractPerso.Arbeitsbereich
                                                                   : true,
                                         GroupHeaderFunc = (a, b) => !a.HasContractPerso
                                                                         ? Jalbeno.Kontakt.Properties.Resources.AddressPlanGrouping_NoWorkAreaText
                                                                         : a.ContractPerso.Arbeitsbereich.Bezeichnung
                                     }
                             };

            result.AddRange(GetGroupingsPersonBased());

            return result;
        }

        /// <summary>
        /// Outer key is the cast selection, inner key the grouping kind; written only by the static
        /// constructor.
        /// </summary>
        private static Dictionary<ts_DataAddressPlan.CastSelection, 
            Dictionary<ts_DataAddressPlan.GroupingEnum, AddressPlanGrouping>> m_groupings;

        /// <summary>
        /// Returns null rather than throwing when the selection or the grouping kind is not
        /// registered, for instance ByWorkarea on a person-based plan.
        /// </summary>
        public static AddressPlanGrouping GetAddressPlanGrouping(ts_DataAddressPlan.CastSelection planTyp, ts_DataAddressPlan.GroupingEnum group)
        {
            Dictionary<ts_DataAddressPlan.GroupingEnum, AddressPlanGrouping> grouping;
            AddressPlanGrouping result;
            if(m_groupings.TryGetValue(planTyp, out grouping) && grouping.TryGetValue(group, out result))
            {
                return result;    
            }

            return null;
        }

        /// <summary>
        /// Gives one pair of grouping kind and Name per registered option; an unknown selection
        /// yields an empty list, never null.
        /// </summary>
        public static IEnumerable<KeyValuePair<ts_DataAddressPlan.GroupingEnum, string>> GetGroupings(ts_DataAddressPlan.CastSelection planTyp)
        {
            var result = new List<KeyValuePair<ts_DataAddressPlan.GroupingEnum, string>>();
            Dictionary<ts_DataAddressPlan.GroupingEnum, AddressPlanGrouping> grouping;
            if (m_groupings.TryGetValue(planTyp, out grouping))
            {
                foreach (var item in grouping)
                {
                    result.Add(new KeyValuePair<ts_DataAddressPlan.GroupingEnum, string>(item.Key, item.Value.Name));
                }
            }

            return result;
        }

        #endregion
    }

    /// <summary>
    /// The constructor sets name and kind through the overriding properties, so reads through the
    /// base type return them.
    /// </summary>
    public class AddressPlanGrouping<T> : AddressPlanGrouping
    {
        
        public AddressPlanGrouping(string name, ts_DataAddressPlan.GroupingEnum grouping)
        {
            this.Name = name;
            this.Group = grouping;
        }

        public override ts_DataAddressPlan.GroupingEnum Group
        {
            get;
            protected set;
        }

        public override string Name
        {
            get;
            protected set;
        }

        /// <summary>
        /// Gets the previous row and the current row; true means the current row opens a new group.
        /// </summary>
        public Func<T, T, bool> GroupFunc
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a row of the group and the full row sequence, which ByContactCategorySort uses to
        /// collect all categories with the same Sort value.
        /// </summary>
        public Func<T, IEnumerable<T>, string> GroupHeaderFunc
        {
            get;
            set;
        }
    }
}
