using System.ComponentModel;

namespace Jalbeno.Framework.DevExpress.Forms
{
    /// <summary>
    /// The settings of GridLookupEditExtended: which inputs step through the records and whether
    /// the popup opens with its groups expanded.
    /// </summary>
    public partial class GridLookupEditExtended
    {
        /// <summary>Set while an Up/Down key step is being validated.</summary>
        private bool m_scrolling;

        /// <summary>Up/Down keys and spin steps move to the previous/next record.</summary>
        [DefaultValue(true)]
        public bool EnableKeysScrolling { get; set; }

        /// <summary>The mouse wheel moves to the previous/next record.</summary>
        [DefaultValue(true)]
        public bool EnableMouseWheelScrolling { get; set; }

        /// <summary>Every popup opens with all groups of the view expanded.</summary>
        [DefaultValue(true)]
        public bool ExpandGroupsOnPopup { get; set; }
    }
}
