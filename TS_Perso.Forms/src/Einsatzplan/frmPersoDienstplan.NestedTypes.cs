/*
 * Declares two nested types of the roster form: an XML-serializable pair of splitter positions and
 * a private enum of grid edit modes.
 */
namespace Jalbeno.Perso.EinsatzPlan
{
	using C1.Win.C1FlexGrid;
	using Infragistics.Win.UltraWinExplorerBar;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using Jalbeno.Core;
	using Jalbeno.Core.Commands;
	using Jalbeno.Core.Forms.Regions;
	using Jalbeno.DataClasses.Dispo;
	using Jalbeno.Framework;
	using Jalbeno.Perso;

	public partial class frmPersoDienstplan : ViewBase, IConfigurable<IViewConfiguration>
    {
        #region public class RosterSplitterSettings

        /// <summary>
        /// XmlSerializer writes both values as attributes of one element with this name, so
        /// changing any name string stops older XML from reading back.
        /// </summary>
        [XmlRoot("RosterSplitterSettings")]
        public class RosterSplitterSettings
        {
            [XmlAttribute("ActivitiesSplitterPosition")]
            public double ActivitiesSplitterPosition { get; set; }

            [XmlAttribute("RequirementsSplitterPosition")]
            public double RequirementsSplitterPosition { get; set; }
        }

        #endregion

        #region private enum GridEditMode

        /// <summary>
        /// None comes first, so it is the default (0) value of any unset field of this type.
        /// </summary>
        private enum GridEditMode
        {
            None,
            Manual,
            Control,
            AzTypes,
            BackColor,
            AutoX,
            AutoY
        }

        #endregion
    }
}
