using System;
using System.Linq;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Perso.BedarfsPlan;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.Forms.BedarfsPlan
{
   /// <summary>
   /// Personalbedarf einer Abteilung: die Produktionen der Spielzeit in den Zeilen, je Arbeitsgruppe und
   /// Aufführungstyp eine Spalte mit der Anzahl benötigter Mitarbeiter (PersonalBedarfsManager).
   /// </summary>
   public partial class frmPersoAbtBedarf : ViewBase
   {
      /// <summary>Der Manager der angezeigten Spielzeit und Abteilung (null, solange keine gewählt ist).</summary>
      private PersonalBedarfsManager m_manager;

      /// <summary>Während die Auswahllisten gefüllt werden, wird das Grid nicht geladen.</summary>
      private bool m_initializing;

      /// <summary>
      /// Konstruktor
      /// </summary>
      public frmPersoAbtBedarf()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Füllt die Auswahllisten (Spielzeiten, Abteilungen des Benutzers, Aufführungstypen) und lädt das Grid.
      /// </summary>
      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         if (DesignUtilities.InDesignMode) return;

         m_initializing = true;
         cboSeason.DisplayMember = "Name";
         cboSeason.DataSource = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.ts_DataSpielzeit).ToArray();
         cboDivision.DisplayMember = "ShortName";
         cboDivision.DataSource = ts_evt.BasicCache.DepartmentOfCurrentUser.ToArray();
         clbActivityTypes.DisplayMember = "Name";
         clbActivityTypes.Items.AddRange(ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.ActivityTypes).ToArray());
         m_initializing = false;

         FillGrid();
      }

      /// <summary>
      /// Baut das Grid mit den angehakten Aufführungstypen.
      /// </summary>
      private void FillGrid()
      {
         FillGrid(clbActivityTypes.CheckedItems.Cast<ts_DataAuffTyp>().ToArray());
      }

      /// <summary>
      /// Baut das Grid aus dem Manager der gewählten Spielzeit, Abteilung und Aufführungstypen.
      /// </summary>
      private void FillGrid(ts_DataAuffTyp[] activityTypes)
      {
         if (m_initializing) return;

         var season = cboSeason.SelectedItem as ts_DataSpielzeit;
         var department = cboDivision.SelectedItem as ts_DataDienstplanArten;

         flxMatrix.Rows.Count = flxMatrix.Rows.Fixed;
         flxMatrix.Cols.Count = flxMatrix.Cols.Fixed;
         m_manager = null;
         if (season == null || department == null) return;

         m_manager = new PersonalBedarfsManager(season, department, activityTypes);
         flxMatrix.AllowEditing = m_manager.AllowEdit;
         flxMatrix[0, 0] = Resources.frmPersoAbtBedarf_Perf;

         // Spalte 0 hält die Produktionen, Spalte i + 1 die i-te Kombination aus Arbeitsgruppe und Aufführungstyp.
         var columns = m_manager.aufftAB;
         flxMatrix.Cols.Count = columns.Length + 1;
         for (int i = 0; i < columns.Length; i++)
         {
            Column col = flxMatrix.Cols[i + 1];
            col.Caption = columns[i].ABGruppe.Name + " " + columns[i].AuffTyp.Name;
            col.UserData = columns[i];
            col.DataType = typeof(int);
            col.AllowSorting = false;
         }

         var productions = m_manager.Stuecke;
         flxMatrix.Rows.Count = productions.Length + 1;
         for (int r = 0; r < productions.Length; r++)
         {
            Row row = flxMatrix.Rows[r + 1];
            row.UserData = productions[r];
            flxMatrix[r + 1, 0] = productions[r].Titel;
            for (int i = 0; i < columns.Length; i++)
               flxMatrix[r + 1, i + 1] = m_manager.GetValue(productions[r], columns[i]);
         }

         flxMatrix.AutoSizeCols();
      }

      #region Eventhandler

      private void cboSeason_SelectedValueChanged(object sender, EventArgs e)
      {
         FillGrid();
      }

      private void cboDivision_SelectedValueChanged(object sender, EventArgs e)
      {
         FillGrid();
      }

      private void clbActivityTypes_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
      {
         // ItemCheck kommt vor der Änderung der CheckedItems: der neue Zustand des Eintrags steht im Ereignis.
         FillGrid(clbActivityTypes.Items.Cast<ts_DataAuffTyp>()
            .Where((type, i) => i == e.Index ? e.NewValue == System.Windows.Forms.CheckState.Checked : clbActivityTypes.GetItemChecked(i))
            .ToArray());
      }

      /// <summary>
      /// Speichert den bearbeiteten Wert mit der Gruppe der Abteilung als Eigentümer.
      /// </summary>
      private void flxMatrix_AfterEdit(object sender, RowColEventArgs e)
      {
         var stueck = flxMatrix.Rows[e.Row].UserData as ts_DataStueck;
         var column = flxMatrix.Cols[e.Col].UserData as AuffTypABGruppe;
         var department = cboDivision.SelectedItem as ts_DataDienstplanArten;
         if (m_manager == null || stueck == null || column == null || department == null) return;

         m_manager.SetValue(stueck, column, department.Gruppe, Convert.ToInt32(flxMatrix[e.Row, e.Col]));
      }

      #endregion
   }
}
