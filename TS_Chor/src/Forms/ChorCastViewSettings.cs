/*
 * Choir counterpart of the ballet settings. It reports ts_Module.Chor and takes the caption and
 * work area texts from the choir resource entries. The first cast label and all cast, filter and
 * dialog behaviour come unchanged from EnsembleCastSettings.
 */
using Jalbeno.Chor.Properties;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Chor.Forms
{
	public class ChorCastViewSettings : EnsembleCastSettings
	{
        public override string Caption { get { return Resources.ChorCastViewSettings_ViewCaption; } }
        public override string FirstCastLabel { get { return Properties.Resources.frmMABesetzung_CastFirstDefaultCastMenuItem_Caption; } }
		public override ts_Module Modul { get { return ts_Module.Chor; } }
		public override string WorkAreaName { get { return Resources.ChorCastViewSettings_WorkAreaName; } }
		public override string WorkAreaSelectorCaption { get { return Resources.ChorCastViewSettings_WorkAreaSelectorCaption; } }
		public override string WorkAreaSelectorDescription { get { return Resources.ChorCastViewSettings_WorkAreaSelectorDescription; } }
	}
}
