using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Document;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>The further settings of an address list (ts_DataAddressPlan.Settings): sorting, the rows it leaves out, its borders.</summary>
    public class AddressPlanSettings
    {
        public AddressPlanSettings()
        {
            Sortings = new List<PersonFilter.SortBy>();
            OwnerGroups = new List<string>();
            FontInfo = new FontInfo();
            CellBorderStyle = TsBorder.TsBorderStyle.Single;
            TableBorderStyle = TsBorder.TsBorderStyle.Single;
            CellBorderWidth = 0.1;
            TableBorderWidth = 0.3;
        }

        /// <summary>The contact categories the list keeps (their keys); null or empty for all.</summary>
        public List<string> ContactCategoryNodeNames { get; set; }

        /// <summary>The kinds of contracts the list keeps.</summary>
        public ts_DataAddressPlan.ContractType FilterGuest { get; set; }

        /// <summary>The sortings of the rows, in their order.</summary>
        public List<PersonFilter.SortBy> Sortings { get; set; }

        /// <summary>Whether secret communication entries are left out.</summary>
        public bool HideSecretComEntries { get; set; }

        public FilterActiveInactivePersons ActiveInactiveFilter { get; set; }

        /// <summary>Whether a contract list shows a person once only.</summary>
        public bool NoDoublePersonInContractList { get; set; }

        /// <summary>The names of the owner groups whose members see the list.</summary>
        public List<string> OwnerGroups { get; set; }

        /// <summary>The module whose group owns a list without owner groups.</summary>
        public ts_Module Modul { get; set; }

        /// <summary>The contract types the list keeps (their node names).</summary>
        public List<string> ContractTypeNodeNames { get; set; }

        /// <summary>Which filters the report's settings show.</summary>
        public bool ShowGenderFilter { get; set; }

        public bool ShowContactTypeFilter { get; set; }

        public bool ShowContractTypeFilter { get; set; }

        /// <summary>The font of the list's cells.</summary>
        public FontInfo FontInfo { get; set; }

        public TsBorder.TsBorderStyle CellBorderStyle { get; set; }

        public double CellBorderWidth { get; set; }

        public TsBorder.TsBorderStyle TableBorderStyle { get; set; }

        public double TableBorderWidth { get; set; }
    }
}
