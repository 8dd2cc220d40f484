/*
 * Ballet module's cast view settings. Every abstract member of EnsembleCastSettings is answered
 * with ts_Module.Ballett or a ballet resource string. The one exception is the first cast label,
 * which reuses the resource the choir and dispo settings also return. All casting and dialog
 * behaviour is inherited unchanged.
 */
using Jalbeno.Chor.Properties;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Chor.Forms
{
	public class BallettCastViewSettings : EnsembleCastSettings
	{
        public override string Caption { get { return Resources.BallettCastViewSettings_ViewCaption; } }
        public override string FirstCastLabel { get { return Properties.Resources.frmMABesetzung_CastFirstDefaultCastMenuItem_Caption; } }
        public override ts_Module Modul { get { return ts_Module.Ballett; } }
		public override string WorkAreaName { get { return Resources.BallettCastViewSettings_WorkAreaName; } }
		public override string WorkAreaSelectorCaption { get { return Resources.BallettCastViewSettings_WorkAreaSelectorCaption; } }
		public override string WorkAreaSelectorDescription { get { return Resources.BallettCastViewSettings_WorkAreaSelectorDescription; } }
	}
}
