namespace Jalbeno.Perso.Forms
{
   partial class PersoUserSettingsPage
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersoUserSettingsPage));
         this.chkShowSickReturns = new System.Windows.Forms.CheckBox();
         this.chkAutocompleteMinutes = new System.Windows.Forms.CheckBox();
         this.SuspendLayout();
         // 
         // chkShowSickReturns
         // 
         resources.ApplyResources(this.chkShowSickReturns, "chkShowSickReturns");
         this.chkShowSickReturns.Name = "chkShowSickReturns";
         this.chkShowSickReturns.UseVisualStyleBackColor = true;
         // 
         // chkAutocompleteMinutes
         // 
         resources.ApplyResources(this.chkAutocompleteMinutes, "chkAutocompleteMinutes");
         this.chkAutocompleteMinutes.Name = "chkAutocompleteMinutes";
         this.chkAutocompleteMinutes.UseVisualStyleBackColor = true;
         // 
         // PersoUserSettingsPage
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.chkAutocompleteMinutes);
         this.Controls.Add(this.chkShowSickReturns);
         this.Name = "PersoUserSettingsPage";
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion

      private System.Windows.Forms.CheckBox chkShowSickReturns;
      private System.Windows.Forms.CheckBox chkAutocompleteMinutes;
   }
}
