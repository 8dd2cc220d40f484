using System.Windows.Forms;
using Jalbeno.Core.Forms;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Data;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Kontakt.Forms2
{
    /// <summary>
    /// Interface for person detail pages
    /// </summary>
    public interface IPersDetailPage
    {
        /// <summary>
        /// The control that is placed on the tab page.
        /// </summary>
        Control Control { get; }
        /// <summary>
        /// Person whose details the page shows.
        /// </summary>
        ts_DataPersonal Data { get; set; }
        /// <summary>
        /// Owning form of the page.
        /// </summary>
        Form Parent { get; set; }

        /// <summary>
        /// Gets the current caption. Value should be the same as the tabpage header!
        /// </summary>
        string Caption { get; }
    }
}
