namespace Jalbeno.Perso.EinsatzPlan
{
	using C1.Win.C1FlexGrid;
	using Infragistics.Win.UltraWinExplorerBar;
	using Microsoft.Practices.Prism.Events;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using Jalbeno.Core;
	using Jalbeno.Core.Commands;
	using Jalbeno.Core.Forms.Commands;
	using Jalbeno.Core.Forms.Regions;
	using Jalbeno.DataAccess.Dispo;
	using Jalbeno.DataClasses.Dispo;
	using Jalbeno.Dispo.Forms.Common;
	using Jalbeno.Framework;
	using Jalbeno.Framework.Common.Enums;
	using Jalbeno.Framework.Forms.Common;
	using Jalbeno.Framework.Forms.Commands;
	using Jalbeno.Framework.Infragistics.Forms.Property;
	using Jalbeno.Framework.Infragistics.Forms.Spreadsheet;
	using Jalbeno.Framework.Infragistics.Forms.Spreadsheet.Configuration;
	using Jalbeno.Perso;
	using Jalbeno.Perso.Common;
	using Jalbeno.Perso.EinsatzPlan.Common;
	using Jalbeno.Perso.Forms.Common;
	using Jalbeno.Perso.Roster.Common;
	using Jalbeno.Presentation.Common;
	using Jalbeno.Presentation.Common.ViewModels;
	using Jalbeno.Presentation.Forms.Attributes;
	using Jalbeno.Presentation.Forms.Commands;
	using Jalbeno.Presentation.Forms.Regions;
	using Jalbeno.Presentation.Forms.ViewModels;
	using Jalbeno.Presentation.PropertyGridEx;
	using Jalbeno.Presentation.Services;

	public partial class frmPersoDienstplan : ViewBase, IConfigurable<IViewConfiguration>
    {
        #region public class RosterSplitterSettings

        /// <summary>
        /// Serialized with XmlSerializer, so the class must stay public with a parameterless
        /// constructor; renaming the root or attribute names breaks restoring layouts saved
        /// earlier.
        /// </summary>
        [XmlRoot("RosterSplitterSettings")]
        public class RosterSplitterSettings
        {
            /// <summary>
            /// Stored as an XML attribute, so a missing attribute leaves the default of zero on
            /// load.
            /// </summary>
            [XmlAttribute("ActivitiesSplitterPosition")]
            public double ActivitiesSplitterPosition { get; set; }

            [XmlAttribute("RequirementsSplitterPosition")]
            public double RequirementsSplitterPosition { get; set; }
        }

        #endregion

        #region private enum GridEditMode

        /// <summary>
        /// Only one mode applies to the grid at a time; None is the default value of the enum.
        /// </summary>
        private enum GridEditMode
        {
            None,
            Manual,
            Control,
            AzTypes,
            BackColor,
            /// <summary>
            /// AutoX and AutoY fill automatically along different axes of the grid.
            /// </summary>
            AutoX,
            AutoY
        }

        #endregion
    }
}
