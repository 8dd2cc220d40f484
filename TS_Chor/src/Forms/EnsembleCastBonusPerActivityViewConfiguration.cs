/*
 * Carries the inputs a per-activity bonus view needs: cast view settings, time plan manager,
 * selected activity and dispo view settings.
 */
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Chor.Forms
{
    public class EnsembleCastBonusPerActivityViewConfiguration
    {
        public IEnsembleCastViewSettings CastViewSettings { get; set; }
        public DepartmentTimePlanManager Manager { get; set; }
        public ts_DataAuff SelectedActivity { get; set; }
        public CollectiveDispoViewSettings DispoViewSettings { get; set; }
    }
}
