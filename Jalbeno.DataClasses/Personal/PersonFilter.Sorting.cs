using System.Collections.Generic;
using System.ComponentModel;

namespace Jalbeno.DataClasses.Personal
{
    public partial class PersonFilter
    {
        /// <summary>The orders in which persons are listed (by the address plans and the contact search).</summary>
        public enum SortBy
        {
            [Description("Search name")]
            Searchname,
            Suchname = Searchname,
            [Description("Last name")]
            Lastname,
            Nachname = Lastname,
            [Description("Full name")]
            Fullname,
            Category,
            ContactCategory = Category,
            [Description("Contact category order")]
            SortCategory,
            ContactCategoryOrder = SortCategory,
            Sex,
            Anrede = Sex,
            Birthday,
            Characters,
            Leporello = Characters,
            [Description("Poster order")]
            Plakat,
            Role,
            RoleName = Role,
            Position,
            Pos = Position,
            [Description("Contract order")]
            Contractsort,
            ContractOrder = Contractsort,
            Departments,
            [Description("Appearing from")]
            AppearingsFrom,
            Casts
        }

        /// <summary>The orders the persons are listed in, the first one first.</summary>
        public List<SortBy> Sort { get; set; }

        /// <summary>The order of the groups the persons are listed in.</summary>
        public SortBy? GroupingSort { get; set; }
    }
}
