using System.Collections.Generic;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Personal
{
    public partial class PersonFilter
    {
        /// <summary>The sex of persons a filter keeps.</summary>
        public enum Sex
        {
            Both = 0,
            M = 1,
            Male = M,
            W = 2,
            Female = W
        }

        /// <summary>Only the person with the number (a number no person has selects none).</summary>
        public int? PersId
        {
            get { return m_personIds != null && m_personIds.Count == 1 ? (int?)(int)m_personIds[0] : null; }
            set { m_personIds = value == null ? null : new List<object> { value.Value }; }
        }

        /// <summary>All persons but the one with the number.</summary>
        public int? NoPersId { get; set; }

        public string Firstname { get; set; }

        /// <summary>Names are compared without the characters that are no letters or digits (blanks, hyphens, dots).</summary>
        public bool IgnoreSpecialChar { get; set; }

        /// <summary>Persons, companies or both.</summary>
        public CompanyPerson CompanyOrPerson { get; set; }

        /// <summary>Only persons of one of the categories (null: all).</summary>
        public IEnumerable<ts_DataContactCategory> ContactCategories { get; set; }

        /// <summary>Only persons of the sex.</summary>
        public Sex FilterSex { get; set; }

        /// <summary>Only persons shown in the module (flags of ts_DataPersonal.ShowInModul).</summary>
        public ts_Module? Modul { get; set; }

        /// <summary>Only persons owned by one of the groups (null: all).</summary>
        public IEnumerable<ts_DataGroup> PermissionGroups { get; set; }

        /// <summary>Also persons of groups of other users that are not released to the user.</summary>
        public bool ShowPersonsWithNoPermission { get; set; }

        /// <summary>At most this many persons (0: all).</summary>
        public int Top { get; set; }

        /// <summary>The period of <see cref="CastInPeriod"/> and <see cref="ProductionTeamInPeriod"/>.</summary>
        public Zeitraum? Period { get; set; }

        /// <summary>Only persons cast in an activity of the period (or in the production team, with <see cref="ProductionTeamInPeriod"/>).</summary>
        public bool CastInPeriod { get; set; }

        /// <summary>Only persons of the standard cast of a production played in the period (or cast, with <see cref="CastInPeriod"/>).</summary>
        public bool ProductionTeamInPeriod { get; set; }

        /// <summary>
        /// Keeps the persons whose search name, last name and first name start with the given texts (empty
        /// texts are no condition), of the kind of contact when one is given.
        /// </summary>
        public void SearchNamesLike(string searchname, string lastname, string firstname, ts_DataContactCategory.CompanyPerson? companyOrPerson)
        {
            SearchnameLike = string.IsNullOrEmpty(searchname) ? null : searchname;
            LastnameLike = string.IsNullOrEmpty(lastname) ? null : lastname;
            FirstnameLike = string.IsNullOrEmpty(firstname) ? null : firstname;
            CompanyOrPerson = companyOrPerson == ts_DataContactCategory.CompanyPerson.Company ? CompanyPerson.Company
                : companyOrPerson == ts_DataContactCategory.CompanyPerson.Person ? CompanyPerson.Person : CompanyPerson.All;
        }

        internal string SearchnameLike { get; private set; }

        internal string LastnameLike { get; private set; }

        internal string FirstnameLike { get; private set; }
    }
}
