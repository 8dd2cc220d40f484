/*
 * An empty user control that only runs the designer initialization, with no child controls or
 * bindings.
 */
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;


namespace Jalbeno.Library.Forms.Works {
  /// <summary>
  /// Zeigt die WorkVersion-Notes
  /// </summary>
  public partial class WorkVersionNotesControl : UserControl {
    public WorkVersionNotesControl() {
      InitializeComponent();
    }
  }
}
