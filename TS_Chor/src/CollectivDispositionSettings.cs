/*
 * Holds display and filter flags for a collective disposition view; role notes are shown by
 * default while the other flags start false.
 */
namespace Jalbeno.Chor
{
   public class CollectivDispositionSettings
   {
       public CollectivDispositionSettings()
       {
           DisplayRoleNotes = true;
       }

       public bool DisplayBonus { get; set; }

       public bool DisplayCastStatus { get; set; }

       public bool ProductionContractFilter { get; set; }

       public bool DisplayCastNotes { get; set; }

       public bool DisplayRoleNotes { get; set; }

       public EnsembleCastDisplayStyle EnsembleCastDisplayStyle { get; set; }
   }
}
