/*
 * Production bonus control built on the shared base control, set to the Chor module.
 */
using Jalbeno.Core;
using Jalbeno.Core.Forms.SharedViews;
using Jalbeno.DataClasses;

namespace Jalbeno.Chor.Forms
{
    public class ctrlChorProductionBonus : ctrlProductionBonus
    {
        public ctrlChorProductionBonus()
        {
            Moduls = ts_Module.Chormodul;
        }
    }
}
