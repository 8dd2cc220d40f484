using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    public partial class PersonFilter
    {
        /// <summary>The orders in which persons are listed (by the address plans and the contact search).</summary>
        public enum SortBy
        {
            Searchname,
            Suchname = Searchname,
            Lastname,
            Nachname = Lastname,
            Fullname,
            Category,
            ContactCategory = Category,
            SortCategory,
            ContactCategoryOrder = SortCategory,
            Sex,
            Anrede = Sex,
            Birthday,
            Characters,
            Leporello = Characters,
            Plakat,
            Role,
            RoleName = Role,
            Position,
            Pos = Position,
            Contractsort,
            ContractOrder = Contractsort,
            Departments,
            AppearingsFrom,
            Casts
        }

        /// <summary>The orders the persons are listed in, the first one first.</summary>
        public List<SortBy> Sort { get; set; }

        /// <summary>The order of the groups the persons are listed in.</summary>
        public SortBy? GroupingSort { get; set; }
    }
}
