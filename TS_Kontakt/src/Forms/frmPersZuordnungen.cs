/*
 * Edits one ts_DataPersAgentur record. Setting PersonalPrimSek points bs_PersZuordnungen, whose
 * control bindings InitControl creates once in the constructor, at that record, and fills the
 * status labels and both person names. Save commits pending control edits and reports a failed
 * save through the message service. Escape rolls back through RejectChanges. The menu item saves
 * before closing, and the closing handler asks whether to save or discard any remaining
 * modifications.
 */
using System;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Kontakt.Forms {
  /// <summary>
  /// Personalzuordnungen
  /// </summary>
  public partial class frmPersZuordnungen : Form {
    Jalbeno.DataClasses.Personal.ts_DataPersAgentur m_persAgentur;
    readonly IMessageService m_messageService;
    #region Constructor

    public frmPersZuordnungen() {
      InitializeComponent();
      // InitControl runs before the design-mode return, so the bindings exist even in the
      // designer, where m_messageService stays null.
      InitControl();
      // Abbrechen wenn im DesignMode
      if (DesignUtilities.InDesignMode) {
        return;
      }
      m_messageService = Dependency.Resolve<IMessageService>();
    }

    #endregion

    #region Properties

    public ts_DataPersAgentur PersonalPrimSek {
      get { return m_persAgentur; }
      set {
        m_persAgentur = value;
        if (m_persAgentur != null) { // Nur wenn Datensatz vorhanden
          // Only a non-null record is bound; null clears the binding source but leaves the labels
          // and name boxes showing the previous values.
          bs_PersZuordnungen.DataSource = value;
          tsslUserModified.Text = string.Format(frmPersZuordnung_SR.LastModifiedBy, m_persAgentur.UserNameModified); // Letzer der den Datensatz modifiziert hat
          tsslLastModified.Text = string.Format(frmPersZuordnung_SR.LastModifiedOn, m_persAgentur.LastModified); // Datum der letzten Modifikation
          tsslUserCreate.Text = string.Format(frmPersZuordnung_SR.CreatedBy, m_persAgentur.UserNameCreate);
          tsslLastCreate.Text = string.Format(frmPersZuordnung_SR.CreatedOn, m_persAgentur.CreateAt);
          txtPerson.Text = PersonalPrimSek.Parent.Fullname;
          // If the linked child person is not loaded, its number is shown through a formatted
          // message instead of a name.
          if (PersonalPrimSek.ChildPers == null) {
            txtPersonChild.Text = string.Format(frmPersZuordnung_SR.UnknownChild_Message, m_persAgentur.ChildPersNr);
          } else {
            txtPersonChild.Text = PersonalPrimSek.ChildPers.Fullname;
          }
        } else {
          // Binding entfernen
          bs_PersZuordnungen.DataSource = null;
        }
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Änderungen verwerfen.
    /// </summary>
    public void RejectChanges() {
      // Modifikationen ignorieren
      if (m_persAgentur != null) {
        m_persAgentur.RejectChanges();
        // Binding aktualisieren
        bs_PersZuordnungen.ResetBindings(false);
      }
    }

    public void Save() {
      // EndEdit pushes values still held in the controls into the record before it is saved.
      bs_PersZuordnungen.EndEdit();
      if (m_persAgentur == null) {
        return;
      }
      string msg;
      if (!m_persAgentur.Save(out msg)) {
        m_messageService.ShowError(msg);
      }
    }

    #endregion

    #region Event Handlers

    private void InitControl() {
      cboAnsprechpartner.DisplayMember = "Value";
      cboAnsprechpartner.ValueMember = "Key";
      cboAnsprechpartner.DataSource = ts_Tools.EnumToList<ts_DataPersAgentur.eKontaktart>();

      // Binding to the type lets the control bindings be created before any record exists; the
      // setter later replaces it with the real record.
      bs_PersZuordnungen.DataSource = typeof(ts_DataPersAgentur);
      upRang.DataBindings.Add("Text", bs_PersZuordnungen, "Sort");
      txtBriefAnrede.DataBindings.Add("Text", bs_PersZuordnungen, "BriefAnrede");
      txtAnschriftAnrede.DataBindings.Add("Text", bs_PersZuordnungen, "AdressAnrede");
      txtFunktion.DataBindings.Add("Text", bs_PersZuordnungen, "Funktion");
      // The combo's values are the Key entries of the enum list, so ArtOfRelation receives the
      // enum key.
      cboAnsprechpartner.DataBindings.Add("SelectedValue", bs_PersZuordnungen, "ArtOfRelation");
      chkReceivesLetters.DataBindings.Add("Checked", bs_PersZuordnungen, "Anschreiben");


    }

    private void mnuClose_Click(object sender, EventArgs e) {
      Save();
      Close();
    }

    // Escape Taste klicked -> RejectChanges
    private void frmPersNotiz_KeyDown(object sender, KeyEventArgs e) {
      Keys key = e.KeyData;
      if (key == Keys.Escape) {
        RejectChanges();
      }
    }

    private void frmPersNotiz_FormClosing(object sender, FormClosingEventArgs e) {
      // Committing pending edits first makes IsModified include changes not yet pushed from the
      // controls.
      bs_PersZuordnungen.EndEdit();
      if (m_persAgentur != null && m_persAgentur.IsModified) {
        MessageServiceResult result = m_messageService.AskYesNoQuestion(frmPersZuordnung_SR.SaveChangesQuestion);
        if (result == MessageServiceResult.Yes) {
          Save();
        } else {
          // Answering no discards the changes; closing is never cancelled.
          m_persAgentur.RejectChanges();
        }
      }
    }
    #endregion
  }
}
