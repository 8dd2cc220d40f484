using System.Windows.Forms;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Annotations;
using System.ComponentModel;

namespace Jalbeno.Kontakt.Vertraege
{
    /// <summary>
    /// Interface to build new contract details pages
    /// </summary>
    internal interface IContractDetailsPage 
    {
        /// <summary>
        /// Gets the caption.
        /// </summary>
        [LocalizationRequired(true)]
        [NotNull]
        string Caption { get; }

        /// <summary>
        /// Gets a user control reference for the content control.
        /// </summary>
        [NotNull]
        UserControl PageControl { get; }

        /// <summary>
        /// Gets or sets the contract shown on the page.
        /// </summary>
        ts_DataPersContract Contract { set; get; }

        /// <summary>
        /// When false the page should present the contract read-only.
        /// </summary>
        bool IsContractEditable { get; set; }

        /// <summary>
        /// Setting Cancel on the arguments keeps the page from closing.
        /// </summary>
        void OnBeforeClosing(CancelEventArgs args);

        /// <summary>
        /// Called before the contract is saved so the page can write its edits back.
        /// </summary>
        void BeforeSaving();

        /// <summary>
        /// Asks the page to reload its display from the contract.
        /// </summary>
        void RequestRefresh();
    }
}
