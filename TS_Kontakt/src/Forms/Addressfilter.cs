using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Forms
{
    /// <summary>
    /// The filter of the address filter pane (ctrlAddressfilter): the active contacts whose search
    /// name starts with a text, of one contact category or of all, ordered by search name.
    /// </summary>
    public class Addressfilter
    {
        /// <summary>What the pane lists.</summary>
        public enum DisplayFilter
        {
            Contact
        }

        public DisplayFilter Display { get; set; }

        /// <summary>The start of the search name; empty for all.</summary>
        public string Text { get; set; }

        /// <summary>The contact category; null for all.</summary>
        public ts_DataContactCategory Category { get; set; }

        public List<ts_DataPersonal> GetData()
        {
            var filter = new PersonFilter();
            filter.SearchNamesLike(Text, null, null, null);
            if (Category != null)
            {
                filter.ContactCategories = new[] { Category };
            }
            return new ts_DataPersonal_C(ts_evt.aktConnection, filter).ToList();
        }
    }
}
