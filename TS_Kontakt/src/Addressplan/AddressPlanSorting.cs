/*
 * Holds a fixed catalogue of sort options for address plans, built once per cast selection in the
 * static constructor, together with a plain filter object. GetPossibleAddressPlanSorting picks
 * each selection's list: person and cast plans get the cast-entry keys followed by the default
 * person keys, contract plans the contract order key followed by the defaults, crew and other
 * plans only the defaults. Each option is an AddressPlanSorting<T> whose SortFunc maps a row of
 * type T to a sort key typed as object. Two static lookups return a single option or the list of
 * keys with names.
 */
using System;
using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Kontakt.Addressplan
{
    /// <summary>
    /// Non-generic base for options over different row types; reaching SortFunc needs a cast to
    /// AddressPlanSorting&lt;T&gt; with the row type the option was built for.
    /// </summary>
    public class AddressPlanSorting
    {
        public virtual PersonFilter.SortBy Sort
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
        /// Registers every CastSelection value from ts_Tools.EnumToList; a repeated SortBy within
        /// one selection's list would make plans.Add throw and the type initializer fail.
        /// </summary>
        static AddressPlanSorting()
        {
            m_sortings = new Dictionary<ts_DataAddressPlan.CastSelection, Dictionary<PersonFilter.SortBy, AddressPlanSorting>>();
            ts_Tools.EnumToList<PersonFilter.SortBy>();
            foreach (var item in ts_Tools.EnumToList<ts_DataAddressPlan.CastSelection>())
            {
                var plans = new Dictionary<PersonFilter.SortBy, AddressPlanSorting>();
                m_sortings[item.Key] = plans; // a selection of several names is listed once

                var possibleSortings = GetPossibleAddressPlanSorting(item.Key);
                foreach (var grouping in possibleSortings)
                {
                    plans.Add(grouping.Sort, grouping);
                }
            }
         }

        /// <summary>
        /// PersonBased and CastBased both get the cast-entry sortings (Leporello, Plakat, role,
        /// position); CrewBased and any other value get only the defaults.
        /// </summary>
        private static IEnumerable<AddressPlanSorting> GetPossibleAddressPlanSorting(ts_DataAddressPlan.CastSelection planTyp)
        {
            switch (planTyp)
            {
                case ts_DataAddressPlan.CastSelection.PersonBased:
                    return GetBasicCastSortings();
                case ts_DataAddressPlan.CastSelection.CastBased:
                    return GetBasicCastSortings();
                case ts_DataAddressPlan.CastSelection.ContractBased:
                    return GetContractSortings();
                case ts_DataAddressPlan.CastSelection.CrewBased:
                    return GetDefaultSortings();
                default:
                    break;
            }

            return GetDefaultSortings();
        }

        /// <summary>
        /// ContractOrder sorts ts_DataPersContract rows by SortKey and comes before the defaults,
        /// which are built on ts_DataPersonal, so this list mixes two row types.
        /// </summary>
        private static IEnumerable<AddressPlanSorting> GetContractSortings()
        {
            var result = new List<AddressPlanSorting>
                             {
                                 new AddressPlanSorting<ts_DataPersContract>(PersonFilter.SortBy.ContractOrder)
                                     {
                                         SortFunc = (a) => a.SortKey
                                     }
                             };

            result.AddRange(GetDefaultSortings());

            return result;
        }

        /// <summary>
        /// Six person keys, created anew on each call so every selection owns its own copies.
        /// Anrede sorts by DataAnrede.IsMale, and ContactCategoryOrder by the category's Sort value
        /// rather than its name.
        /// </summary>
        private static IEnumerable<AddressPlanSorting> GetDefaultSortings()
        {
            var result = new List<AddressPlanSorting>
                             {

                                 new AddressPlanSorting<ts_DataPersonal>(PersonFilter.SortBy.ContactCategory)
                                     {
                                         SortFunc = (a) => a.ContactCategory.ContactCategoryName
                                     },

                                 new AddressPlanSorting<ts_DataPersonal>(PersonFilter.SortBy.ContactCategoryOrder)
                                     {
                                         SortFunc = (a) => a.ContactCategory.Sort
                                     },


                                 new AddressPlanSorting<ts_DataPersonal>(PersonFilter.SortBy.Nachname)
                                     {
                                         SortFunc = (a) => a.Nachname
                                     },

                                 new AddressPlanSorting<ts_DataPersonal>(PersonFilter.SortBy.Suchname)
                                     {
                                         SortFunc = (a) => a.Suchname
                                     },
                                 
                                 new AddressPlanSorting<ts_DataPersonal>(PersonFilter.SortBy.Anrede)
                                     {
                                         SortFunc = (a) => a.DataAnrede.IsMale
                                     },
                                 
                                 new AddressPlanSorting<ts_DataPersonal>(PersonFilter.SortBy.Birthday)
                                     {
                                         SortFunc = (a) => a.Birthday
                                     },
                             };

            return result;
        }

        /// <summary>
        /// Four keys over ts_DataBesetzungStd rows followed by the six defaults, ten options in
        /// all.
        /// </summary>
        private static IEnumerable<AddressPlanSorting> GetBasicCastSortings()
        {
            var result = new List<AddressPlanSorting>
                             {

                                 new AddressPlanSorting<ts_DataBesetzungStd>(PersonFilter.SortBy.Leporello)
                                     {
                                         SortFunc = (a) => a.Leporello
                                     },

                                 new AddressPlanSorting<ts_DataBesetzungStd>(PersonFilter.SortBy.Plakat)
                                     {
                                         SortFunc = (a) => a.Plakat
                                     },

                                 new AddressPlanSorting<ts_DataBesetzungStd>(PersonFilter.SortBy.RoleName)
                                     {
                                         SortFunc = (a) => a.Rolle
                                     },

                                 new AddressPlanSorting<ts_DataBesetzungStd>(PersonFilter.SortBy.Pos)
                                     {
                                         SortFunc = (a) => a.Pos
                                     },
                             };

            result.AddRange(GetDefaultSortings());

            return result;
        }

        /// <summary>
        /// Outer key is the cast selection, inner key the sort kind; written only by the static
        /// constructor.
        /// </summary>
        private static Dictionary<ts_DataAddressPlan.CastSelection, 
            Dictionary<PersonFilter.SortBy, AddressPlanSorting>> m_sortings;

        /// <summary>
        /// Returns null when the selection is unknown or offers no such sort, for instance
        /// ContractOrder on a cast-based plan.
        /// </summary>
        public static AddressPlanSorting GetAddressPlanSorting(ts_DataAddressPlan.CastSelection planTyp, PersonFilter.SortBy sort)
        {
            Dictionary<PersonFilter.SortBy, AddressPlanSorting> Sorting;
            AddressPlanSorting result;
            if (m_sortings.TryGetValue(planTyp, out Sorting) && Sorting.TryGetValue(sort, out result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Gives one pair of sort kind and Name per registered option; an unregistered selection
        /// yields an empty list.
        /// </summary>
        public static IEnumerable<KeyValuePair<PersonFilter.SortBy, string>> GetSortings(ts_DataAddressPlan.CastSelection planTyp)
        {
            var result = new List<KeyValuePair<PersonFilter.SortBy, string>>();
            Dictionary<PersonFilter.SortBy, AddressPlanSorting> sorting;
            if (m_sortings.TryGetValue(planTyp, out sorting))
            {
                foreach (var item in sorting)
                {
                    result.Add(new KeyValuePair<PersonFilter.SortBy, string>(item.Key, item.Value.Name));
                }
            }

            return result;
        }

        #endregion
    }

    /// <summary>
    /// The one-argument constructor uses sorting.ConvertToString() as Name, while the other lets
    /// the caller supply the caption.
    /// </summary>
    public class AddressPlanSorting<T> : AddressPlanSorting
    {
        public AddressPlanSorting(string name, PersonFilter.SortBy sorting)
        {
            Name = name;
            Sort = sorting;
        }

        public AddressPlanSorting(PersonFilter.SortBy sorting) : this(sorting.ConvertToString(), sorting)
        {
        }

        public override PersonFilter.SortBy Sort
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
        /// Applied to each row to get its key; value-type keys are boxed into object, so the
        /// comparison the caller applies decides the resulting order.
        /// </summary>
        public Func<T, object> SortFunc
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The constructor sets nothing, so until assigned every reference property is null,
    /// NoDoublePersonInContractList is false and Period has no value.
    /// </summary>
    public class PlanFilter
    {
        public PlanFilter() { }

        public ts_DataAddressPlan Plan
        {
            get;
            set;
        }

        public ts_DataDienstplanArten Department
        {
            get;
            set;
        }

        public ts_DataSpielzeit Season
        {
            get;
            set;
        }

        public ts_DataStueck Production
        {
            get;
            set;
        }

        public IList<ts_DataPersContractType> ContractTypes
        {
            get;
            set;
        }

        public bool NoDoublePersonInContractList
        {
            get;
            set;
        }

        public Zeitraum? Period
        {
            get;
            set;
        }

        /// <summary>
        /// Stores the sequence reference as given; it is not copied.
        /// </summary>
        public IEnumerable<ts_DataGroup> Owner
        {
            get;
            set;
        }
    }
}
