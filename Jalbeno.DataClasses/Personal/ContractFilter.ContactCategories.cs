using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ContractFilter
    {
        /// <summary>Only contracts of persons of these contact categories.</summary>
        public IList<ts_DataContactCategory> ContactCategories { get; set; }
    }
}
