/*
 * Lets the user shift duty plan entries of checked employees by the new-minus-old time difference
 * and save them; Init rebuilds the lists below whenever operation or times change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Jalbeno.Core;
using Jalbeno.Framework;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;


namespace Jalbeno.Perso.EinsatzPlan {
   /// <summary>
   /// Ermoeglicht das Verschieben von Schichten eines MA's
   /// </summary>
   public partial class frmSchichtSchieber : Form {

      private readonly DienstplanManager m_manager;
      /// <summary>
      /// Set while handlers change checks themselves, so clbEmployees_ItemCheck leaves chkAll
      /// alone.
      /// </summary>
      private bool m_suspendCheckChangedEvent = false;
      private Dictionary<int, ts_DataPersContract> m_contractMap;
      /// <summary>
      /// Keyed by contract number (VertragsNr), not by list index.
      /// </summary>
      private Dictionary<int, ts_DataDienstplanEintrag> m_dictEntries;
      private readonly DateTime m_referenceStartTime;
      /// <summary>
      /// Equals the start time when no end time is given.
      /// </summary>
      private readonly DateTime m_referenceEndTime;
   }
}
