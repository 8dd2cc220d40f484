using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>
    /// Selects persons for ts_DataPersonal_C: those whose numbers a comma-separated list names (an empty
    /// list names none) and who meet the SQL condition Where on the columns of the table Personal;
    /// PreLoad loads their addresses and communication entries along. MatchCode keeps the persons whose
    /// match code starts with it, Searchname and Lastname those with that search or last name; case
    /// does not count.
    /// </summary>
    public partial class PersonFilter
    {
        private List<object> m_personIds;

        public PersonFilter()
        {
        }

        public PersonFilter(string personIds)
        {
            m_personIds = (personIds ?? string.Empty).Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries)
                .Select(p => (object)int.Parse(p.Trim(), CultureInfo.InvariantCulture)).ToList();
        }

        internal List<object> PersonIds
        {
            get { return m_personIds; }
            private set { m_personIds = value; }
        }

        /// <summary>An SQL condition on the columns of the table Personal.</summary>
        public string Where { get; set; }

        public bool PreLoad { get; set; }

        public string MatchCode { get; set; }

        public string Searchname { get; set; }

        public RelationalOperator SearchnameBy { get; set; }

        public string Lastname { get; set; }

        public RelationalOperator LastnameBy { get; set; }

        /// <summary>How a name is compared.</summary>
        public enum RelationalOperator
        {
            Equal = 0,
            RelOp_Exact = Equal
        }

        /// <summary>Only persons of a contact category of this address type (Alle keeps all).</summary>
        public ts_DataContactCategory.ts_Adressart? Adressart { get; set; }

        /// <summary>The address types of which one must match; null leaves them to Adressart.</summary>
        public IList<ts_DataContactCategory.ts_Adressart> Adressarts { get; set; }

        /// <summary>Whether inactive persons are kept too (all persons are kept by default).</summary>
        public FilterActiveInactivePersons ActiveInactiveFilter { get; set; } = FilterActiveInactivePersons.Both;

        /// <summary>Whether a filter keeps persons or also companies; the parts name "persons only" in several ways.</summary>
        public enum CompanyPerson
        {
            All = 0,
            CompanyOrPerson = All,
            Own = All,
            Person = 1,
            PersonOnly = Person,
            Company = 2,
            OnlyPersons = Person,
            OnlyPersonen = Person,
            Employed = Person,
            PersonWithContract = Person,
            ContactAndProductionPerson = All
        }
    }
}
