using Jalbeno.Core.Interfaces;

namespace Jalbeno.Dispo.Forms.DashboardPages
{
    /// <summary>
    /// Plain data item for one contract tracking row; all values are set by the caller and nothing
    /// is validated.
    /// </summary>
    public class ContractTrackingViewItem:IContractTrackingViewItem
    {
        #region Implementation of IContractTrackingViewItem

        /// <summary>
        /// Der Wert der Spalte 1
        /// </summary>
        public string Name1 { get; set; }

        /// <summary>
        /// Der Wert der Spalte 2
        /// </summary>
        public string Name2 { get; set; }

        /// <summary>
        /// Die Beschreibung des Elements
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gibt die Sektion zurück, in welche das Element eingruppiert wurde
        /// </summary>
        public string Section { get; set; }

        /// <summary>
        /// Die Command-Id, welche behandelt werden soll, wenn auf das Element geklickt wird.
        /// </summary>
        public string CommandId { get; set; }

        /// <summary>
        /// Daten für das Element
        /// </summary>
        public object Data { get; set; }

        #endregion
    }
}
