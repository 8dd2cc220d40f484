using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.DataClasses.Global;
using Jalbeno.Contract.Forms;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Kontakt;
using Jalbeno.Kontakt.Kom;
using Jalbeno.Framework;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Plan;

namespace Jalbeno.Kontakt.Forms {
  /// <summary>
  /// Form für Personalsuche
  /// </summary>
  public partial class frmPersSuche : Jalbeno.Core.Forms.Regions.ViewBase {
  }
}
