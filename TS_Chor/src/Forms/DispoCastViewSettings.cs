/*
 * Dispo variant of EnsembleCastSettings, reporting ts_Module.Dispo with dispo resource texts for
 * the caption and work area selector. It overrides only identification and label properties, so
 * role filtering, cell text and casting follow the base defaults.
 */
using Jalbeno.Chor.Properties;
using Jalbeno.DataClasses;

namespace Jalbeno.Chor.Forms
{
	public class DispoCastViewSettings : EnsembleCastSettings
	{
        public override string Caption { get { return Resources.DispoCastViewSettings_Caption; } }
        public override string FirstCastLabel { get { return Resources.frmMABesetzung_CastFirstDefaultCastMenuItem_Caption; } }
		public override ts_Module Modul { get { return ts_Module.Dispo; } }
		public override string WorkAreaName { get { return Resources.DispoCastViewSettings_WorkAreaName; } }
		public override string WorkAreaSelectorCaption { get { return Resources.DispoCastViewSettings_WorkAreaSelectorCaption; } }
		public override string WorkAreaSelectorDescription { get { return Resources.DispoCastViewSettings_WorkAreaSelectorDescription; } }
	}
}
