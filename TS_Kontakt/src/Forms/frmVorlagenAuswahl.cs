using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Kontakt.Kom;

namespace Jalbeno.Kontakt.Forms {
  /// <summary> 
  /// Diese Dialog dient der Auswahl eines serienbrief-fähigen Dokumentes aus der Datenbank also aus der Tabelle ts_Extensions und der Spalte Templates
  /// </summary>
  public partial class frmVorlagenAuswahl : Form {
    /// <summary>
    /// The person the letter is written for. It supplies the salutation and receives the note.
    /// </summary>
    ts_DataPersonal PersObject;
    IMessageService m_messageService;
    #region Constructors
    /// <summary>
    /// Every public constructor chains here, so the message service is resolved before their own
    /// setup runs.
    /// </summary>
    private frmVorlagenAuswahl()
      : base() {
      InitializeComponent();
      // Abbrechen wenn im DesignMode
      if (DesignUtilities.InDesignMode) {
        return;
      }
      m_messageService = Dependency.Resolve<IMessageService>();
    }

    /// <summary>
    /// Diesen Konstruktor verwenden zum Standard Brief erstellen. Die Persönliche Anrede dieser Person wird für den kompletten Text genommen.
    /// </summary>
    /// <param name="Adresse">Adresse, deren Text als Anschrift verwendet wird</param>
    /// <param name="PersonalObject">Personal mit dem der Brief erstellt werden soll. Die Anrede wird dann aus den Informationen des Personals erstellt.</param>
    public frmVorlagenAuswahl(ts_DataAddress Adresse, ts_DataPersonal PersonalObject)
      : this() {
      PersObject = PersonalObject;

      // Without an address the address box stays empty.
      if (Adresse != null) {
        txtAdresse.Text = Adresse.Adresse();
      }
      InitTemplateGridView(tsReportType.Person); // Nur die Dokumente aus ts_TypeDoc mit der entsprechenden Person darstellen
    }

    /// <summary>
    /// Diesen Konstruktor verwenden zum Kom-Adr Standard Brief erstellen. Die Namen von Kom und Person wird als Anrede für den kompletten Text genommen.
    /// </summary>
    /// <param name="kom">Kom mit dem der Brief erstellt werden soll. Adresse wird dann aus den Informationen des Kommunikationsdaten erstellt.</param>
    /// <param name="PersonalObject">Personal mit dem der Brief erstellt werden soll. Die Anrede wird dann aus den Informationen des Personals erstellt.</param>
    public frmVorlagenAuswahl(ts_DataKom kom, ts_DataPersonal PersonalObject)
      : this() {
      PersObject = PersonalObject;
      // Second line is "<kom type name>:<entry>", e.g. "Telefon:0123".
      txtAdresse.Text = string.Format("{0:T}{1}{2}:{3}", PersObject, Environment.NewLine, kom.PersKTyp.Name, kom.Eintrag);
      InitTemplateGridView(tsReportType.Kom); // Nur die Dokumente aus ts_TypeDoc mit der entsprechenden Kom darstellen
    }

    /// <summary>
    /// Diesen Konstruktor verwenden zum Anx-.Brief erstellen. Adresse wird aus der Agentur und die Personeninformationen aus der bestehenden Person zusammengesetzt
    /// </summary>
    public frmVorlagenAuswahl(ts_DataPersAgentur Anx)
      : this() {
      PersObject = Anx.ChildPers;

      // The agency's primary address is formatted together with the assignment; without one the
      // address box stays empty.
      if (Anx.Parent.PrimaerAdresse != null) {
        txtAdresse.Text = Anx.Parent.PrimaerAdresse.Adresse(Anx);
      }
      InitTemplateGridView(tsReportType.Person); // Nur die Dokumente aus ts_TypeDoc mit der entsprechenden Person darstellen
    }

    /// <summary>
    /// Diesen Konstruktor verwenden zum Adr-Standard-Brief erstellen. Die Adresse dieser Person wird für den kompletten Text genommen.
    /// </summary>
    /// <param name="adresse">Adresse, deren Text als Anschrift verwendet wird</param>
    public frmVorlagenAuswahl(ts_DataAddress adresse)
      : this() {
      // The address's Parent is the person the letter and note belong to.
      PersObject = adresse.Parent;
      txtAdresse.Text = adresse.Adresse();
      InitTemplateGridView(tsReportType.Person); // Nur die Dokumente aus ts_TypeDoc mit der entsprechenden Person darstellen
    }

    #endregion

    #region Events

    private void frmVorlagenAuswahl_Load(object sender, EventArgs e) {
      btnErstellen.Image = ImageResources.Word;
      // Prüfen ob LetterPath in den Globalen Einstellungen wirklich Verzeichnis existiert
      if (string.IsNullOrEmpty(ts_evt.VorlagenPfad)) {
        btnErstellen.Enabled = false;
        txtAdresse.Text = frmVorlagenAuswahl_SR.TemplatePathMissing_Message;
        txtAdresse.ForeColor = Color.Red;
        txtAdresse.ReadOnly = true;
      } else {
        if (!Directory.Exists(ts_evt.VorlagenPfad)) {
          btnErstellen.Enabled = false;
          txtAdresse.Text = string.Format(frmVorlagenAuswahl_SR.TemplatePathNotFound_Message, ts_evt.VorlagenPfad);
          txtAdresse.ForeColor = Color.Red;
          txtAdresse.ReadOnly = true;
        }
      }
    }

    public string Subject {
      get { return txtBetreff.Text; }
      set { txtBetreff.Text = value; }
    }

    private void InitTemplateGridView(tsReportType rType) {
      // Lists only templates of the given report type from the current connection.
      lstTemplates.DataSource = new ts_DataTemplate_C(ts_evt.aktConnection, rType);
    }

    private void btnStart_Click(object sender, EventArgs e) {
      // Without a selected template nothing happens and the dialog stays open.
      if (lstTemplates.SelectedItem != null) {
        ts_DataTemplate rep = (ts_DataTemplate)lstTemplates.SelectedItem;
        try {
          // Called for its side effect of unpacking a packed template. A template error keeps the
          // dialog open.
          rep.GetDokPath(); // Wurde Brief gepackt übergeben, wird er entpackt
        }
        catch (tsDataVorlagenException ex) {
          m_messageService.ShowError(ex);
          return;
        }
        this.Cursor = Cursors.WaitCursor;
        string anrede = PersObject.AnsprachePersoenlich;
        Verbinden.Brief(txtAdresse.Text, anrede, txtBetreff.Text, rep, PersObject);
        // Es wird nur dann eine Notiz angelegt wenn der Sachbearbeiter einen Betreff für den Brief eingegeben hat
        ts_DataPersNotiz_C PersNotiz = new ts_DataPersNotiz_C(ts_evt.aktConnection, -1);
        // An empty subject creates the letter without a note; a subject of only blanks still logs
        // one.
        if (txtBetreff.Text != string.Empty) {
          PersNotiz.AddNotiz(PersObject, (int)ts_DataPersNotiz.eNotiztyp.Brief, txtBetreff.Text);
        }
        this.Cursor = Cursors.Default;
        // Cleared before closing, so Subject reads empty afterwards.
        txtBetreff.Text = string.Empty;
        Close();
      }

    }



    private void btnAbbruch_Click(object sender, EventArgs e) {
      Close();
    }


    #endregion
  }
}
