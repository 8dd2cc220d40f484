namespace Jalbeno.Perso.Forms
{
   partial class PersoSettingsPage
   {
      /// <summary> 
      /// Erforderliche Designervariable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Verwendete Ressourcen bereinigen.
      /// </summary>
      /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Vom Komponenten-Designer generierter Code

      /// <summary> 
      /// Erforderliche Methode für die Designerunterstützung.
      /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersoSettingsPage));
         this.chkShowSickReturns = new System.Windows.Forms.CheckBox();
         this.chkDienstplanAutoAufgaben = new System.Windows.Forms.CheckBox();
         this.chkAutocompleteMinutes = new System.Windows.Forms.CheckBox();
         this.gbSystemsettings = new System.Windows.Forms.GroupBox();
         this.chkPayOutBeforeFactor = new System.Windows.Forms.CheckBox();
         this.chkShowFreeReportPeriodSelection = new System.Windows.Forms.CheckBox();
         this.gbUserSettings = new System.Windows.Forms.GroupBox();
         this.lblChangeNotesTemplates = new System.Windows.Forms.Label();
         this.fgChangeNoteTemplates = new C1.Win.C1FlexGrid.C1FlexGrid();
         this.gbSystemsettings.SuspendLayout();
         this.gbUserSettings.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.fgChangeNoteTemplates)).BeginInit();
         this.SuspendLayout();
         // 
         // chkShowSickReturns
         // 
         resources.ApplyResources(this.chkShowSickReturns, "chkShowSickReturns");
         this.chkShowSickReturns.Name = "chkShowSickReturns";
         this.chkShowSickReturns.UseVisualStyleBackColor = true;
         // 
         // chkDienstplanAutoAufgaben
         // 
         resources.ApplyResources(this.chkDienstplanAutoAufgaben, "chkDienstplanAutoAufgaben");
         this.chkDienstplanAutoAufgaben.Name = "chkDienstplanAutoAufgaben";
         this.chkDienstplanAutoAufgaben.UseVisualStyleBackColor = true;
         // 
         // chkAutocompleteMinutes
         // 
         resources.ApplyResources(this.chkAutocompleteMinutes, "chkAutocompleteMinutes");
         this.chkAutocompleteMinutes.Name = "chkAutocompleteMinutes";
         this.chkAutocompleteMinutes.UseVisualStyleBackColor = true;
         // 
         // gbSystemsettings
         // 
         this.gbSystemsettings.Controls.Add(this.fgChangeNoteTemplates);
         this.gbSystemsettings.Controls.Add(this.lblChangeNotesTemplates);
         this.gbSystemsettings.Controls.Add(this.chkPayOutBeforeFactor);
         this.gbSystemsettings.Controls.Add(this.chkShowFreeReportPeriodSelection);
         this.gbSystemsettings.Controls.Add(this.gbUserSettings);
         this.gbSystemsettings.Controls.Add(this.chkDienstplanAutoAufgaben);
         resources.ApplyResources(this.gbSystemsettings, "gbSystemsettings");
         this.gbSystemsettings.Name = "gbSystemsettings";
         this.gbSystemsettings.TabStop = false;
         // 
         // chkPayOutBeforeFactor
         // 
         resources.ApplyResources(this.chkPayOutBeforeFactor, "chkPayOutBeforeFactor");
         this.chkPayOutBeforeFactor.Name = "chkPayOutBeforeFactor";
         this.chkPayOutBeforeFactor.UseVisualStyleBackColor = true;
         // 
         // chkShowFreeReportPeriodSelection
         // 
         resources.ApplyResources(this.chkShowFreeReportPeriodSelection, "chkShowFreeReportPeriodSelection");
         this.chkShowFreeReportPeriodSelection.Name = "chkShowFreeReportPeriodSelection";
         this.chkShowFreeReportPeriodSelection.UseVisualStyleBackColor = true;
         // 
         // gbUserSettings
         // 
         resources.ApplyResources(this.gbUserSettings, "gbUserSettings");
         this.gbUserSettings.Controls.Add(this.chkShowSickReturns);
         this.gbUserSettings.Controls.Add(this.chkAutocompleteMinutes);
         this.gbUserSettings.Name = "gbUserSettings";
         this.gbUserSettings.TabStop = false;
         // 
         // lblChangeNotesTemplates
         // 
         resources.ApplyResources(this.lblChangeNotesTemplates, "lblChangeNotesTemplates");
         this.lblChangeNotesTemplates.Name = "lblChangeNotesTemplates";
         // 
         // fgChangeNoteTemplates
         // 
         resources.ApplyResources(this.fgChangeNoteTemplates, "fgChangeNoteTemplates");
         this.fgChangeNoteTemplates.Name = "fgChangeNoteTemplates";
         this.fgChangeNoteTemplates.Rows.Count = 0;
         this.fgChangeNoteTemplates.Rows.DefaultSize = 19;
         this.fgChangeNoteTemplates.Rows.Fixed = 0;
         // 
         // PersoSettingsPage
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.gbSystemsettings);
         this.Name = "PersoSettingsPage";
         this.gbSystemsettings.ResumeLayout(false);
         this.gbSystemsettings.PerformLayout();
         this.gbUserSettings.ResumeLayout(false);
         this.gbUserSettings.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.fgChangeNoteTemplates)).EndInit();
         this.ResumeLayout(false);

      }

      #endregion

      private System.Windows.Forms.CheckBox chkShowSickReturns;
      private System.Windows.Forms.CheckBox chkDienstplanAutoAufgaben;
      private System.Windows.Forms.CheckBox chkAutocompleteMinutes;
      private System.Windows.Forms.GroupBox gbSystemsettings;
      private System.Windows.Forms.GroupBox gbUserSettings;
      private System.Windows.Forms.CheckBox chkShowFreeReportPeriodSelection;
      private System.Windows.Forms.CheckBox chkPayOutBeforeFactor;
      private C1.Win.C1FlexGrid.C1FlexGrid fgChangeNoteTemplates;
      private System.Windows.Forms.Label lblChangeNotesTemplates;
   }
}
