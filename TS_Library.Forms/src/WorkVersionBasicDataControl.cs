/*
 * Edits the basic data of one ts_DataWorkVersion through the bsData binding source. The
 * constructor builds the controls, binds each editor to a property of the work version and sets up
 * the publisher lookup with add and edit buttons. Assigning WorkVersion clears bsData, makes sure
 * the object's publisher is in the lookup list, then adds the object so every binding shows it.
 * Format and Parse handlers convert between the editor value types and the nullable properties.
 * EndEdit writes pending editor changes back into the object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Language;
using Jalbeno.Framework.Tools;


namespace Jalbeno.Library.Forms.Works {
  public partial class WorkVersionBasicDataControl : UserControl {
    /// <summary>
    /// Lazy, so the contact service is resolved only when the add or edit button is first used, not
    /// when the control is built.
    /// </summary>
    private readonly Lazy<IContactViewService> m_lazyContactViewService;

    public WorkVersionBasicDataControl() {
      // The controls must exist before the bindings and lookup settings below can be attached to
      // them.
      InitializeComponent();
      InitializeBindings();
      InitializePublisherLookup();
      EditorButtonTools.MakeNullableWithoutButton(teDuration);
      m_lazyContactViewService = new Lazy<IContactViewService>(() => Dependency.Resolve<IContactViewService>());
    }

    private void InitializePublisherLookup() {
      cboPublisher.Properties.Buttons.Add(EditorButtonTools.CreateNewButton(ButtonKind.Add));
      cboPublisher.Properties.Buttons.Add(EditorButtonTools.CreateNewButton(ButtonKind.Edit));
      EditorButtonTools.MakeNullableWithoutButton(cboPublisher);
      // Both ButtonClick handlers fire on every button click; each acts only when the button's Tag
      // matches its own ButtonKind.
      cboPublisher.ButtonClick += (sender, args) => {
        if (Equals(args.Button.Tag, ButtonKind.Add)) {
          AddOrSelectNewPublisher();
        }
      };
      cboPublisher.ButtonClick += (sender, args) => {
        if (Equals(args.Button.Tag, ButtonKind.Edit)) {
          OpenPublisher();
        }
      };
      cboPublisher.Properties.Columns.Add(new LookUpColumnInfo("Suchname"));
      cboPublisher.Properties.Columns.Add(new LookUpColumnInfo("Nachname"));
      cboPublisher.Properties.DisplayMember = "Suchname";
      cboPublisher.Properties.ShowHeader = false;
      cboPublisher.Properties.NullValuePrompt = string.Empty;
      cboPublisher.Properties.NullValuePromptShowForEmptyValue = true;
      cboPublisher.Properties.NullText = string.Empty;
      cboPublisher.Properties.EditValueChanging += Properties_EditValueChanging;
      // In design mode there is no connection, so the list stays empty.
      if (DesignUtilities.InDesignMode) {
        return;
      }
      // The list holds the contacts of the current connection whose address type is Verlag.
      cboPublisher.Properties.DataSource = new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter { Adressart = ts_DataContactCategory.ts_Adressart.Verlag });
    }

    /// <summary>
    /// Runs before a new value is accepted, so a person that is not in the list yet (for example
    /// one returned by AddContact) is added first and can be shown; null values pass through
    /// unchanged.
    /// </summary>
    private void Properties_EditValueChanging(object sender, ChangingEventArgs e) {
      var publisher = e.NewValue as ts_DataPersonal;
      if (publisher == null) {
        return;
      }
      EnsurePublisherIsInLookup(publisher);
    }

    /// <summary>
    /// Does nothing while no publisher is selected.
    /// </summary>
    private void OpenPublisher() {
      var publisher = cboPublisher.EditValue as ts_DataPersonal;
      if (publisher == null) {
        return;
      }
      m_lazyContactViewService.Value.OpenContactDetailsView(publisher);
    }

    private void AddOrSelectNewPublisher() {
      var parameter = new AddContactParameter {
        AddressType = ts_DataContactCategory.ts_Adressart.Verlag,
        OpenText = Jalbeno.Core.Forms.Properties.Resources.WorkVersionBasicDataControl_SelectPublisherWord,
      };
      // A null result leaves the current publisher unchanged.
      var result = m_lazyContactViewService.Value.AddContact(parameter);
      if (result == null) {
        return;
      }
      // Setting EditValue raises EditValueChanging, which puts the new person into the lookup
      // list.
      cboPublisher.EditValue = result.Person;
    }

    private void InitializeBindings() {
      var dataSource = typeof(ts_DataWorkVersion);
      // Binding to the type lets the bindings resolve property names before any object has been
      // added.
      this.bsData.DataSource = dataSource;
      // Publikationsdatum
      var publicationYearBinding = txtPublicationYear.DataBindings.Add("Text", this.bsData, "PublicationYear", true);
      publicationYearBinding.Format += (sender, args) => {
        // Shows the year with invariant digits and no group separators, for example 1998 as
        // "1998", and null as empty text.
        var source = (int?)args.Value;
        args.Value = source.HasValue ? source.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
      };
      // Empty text and text that is not an integer in the current culture both store null; "1998"
      // stores 1998 and "abc" stores null.
      publicationYearBinding.Parse += (sender, args) => {
        var textValue = args.Value.ToString();
        if (string.IsNullOrEmpty(textValue)) {
          args.Value = null;
          return;
        }
        int value;
        if (int.TryParse(textValue, NumberStyles.Integer, CultureInfo.CurrentCulture, out value)) {
          args.Value = value;
        } else {
          args.Value = null;
        }
      };

      // Bestellinformation
      txtPurchaseNote.DataBindings.Add("Text", this.bsData, "PurchaseNote");
      // Opusnummer
      txtOpusNumber.DataBindings.Add("Text", this.bsData, "OpusNumber");
      // ISMN
      txtISMN.DataBindings.Add("Text", this.bsData, "ISMN");
      // Bestellnummer
      txtOrderNumber.DataBindings.Add("Text", this.bsData, "OrderNumber");
      // Setnummer
      txtSetNumber.DataBindings.Add("Text", this.bsData, "SetNumber");
      // Notiz
      txtNote.DataBindings.Add("Text", this.bsData, "Note");
      // Katalognummer
      txtCatalogNumber.DataBindings.Add("Text", this.bsData, "CatalogNumber");
      // Sprache
      txtLanguageCodes.DataBindings.Add("Text", this.bsData, "LanguageNames");
      // Feeds the known language names to the text box's suggest autocomplete.
      var allLanguageAutoCompleteList = new AutoCompleteStringCollection();
      allLanguageAutoCompleteList.AddRange(Languages.LanguageNames.ToArray());
      txtLanguageCodes.AutoCompleteCustomSource = allLanguageAutoCompleteList;

      // Verlag
      var publisherBinding = this.cboPublisher.DataBindings.Add("EditValue", this.bsData, "Publisher", true);
      // Null on both sides, so a cleared lookup stores null and a null publisher shows an empty
      // box.
      publisherBinding.NullValue = null;
      publisherBinding.DataSourceNullValue = null;

      // Spieldauer
      var durationBinding = teDuration.DataBindings.Add("EditValue", this.bsData, "Duration");
      durationBinding.FormattingEnabled = true;
      durationBinding.NullValue = null;
      durationBinding.DataSourceNullValue = null;
      // The TimeEdit works with DateTime, so the TimeSpan is added to BaseDatePeriod.Start; Parse
      // keeps only the TimeOfDay of the edited value.
      durationBinding.Format += (sender, args) => {
        var value = args.Value as TimeSpan?;
        if (value != null) {
          args.Value = ts_DateTime.BaseDatePeriod.Start.Add(value.Value);
        } else {
          args.Value = null;
        }
      };
      durationBinding.Parse += (sender, args) => {
        var value = args.Value as DateTime?;
        if (value != null) {
          args.Value = (TimeSpan?)value.Value.TimeOfDay;
        } else {
          args.Value = null;
        }
      };

      // Tantiemenanteil
      var hireMaterialBinding = this.nudRoyaltyPercentage.DataBindings.Add("Value", this.bsData, "RoyaltyPercentage");
      hireMaterialBinding.FormattingEnabled = true;
      hireMaterialBinding.NullValue = null;
      hireMaterialBinding.DataSourceNullValue = null;
      hireMaterialBinding.Format += (sender, args) => {
        var value = args.Value as double?;
        if (value != null) {
          args.Value = (decimal)value.Value;
        } else {
          args.Value = null;
        }
      };
      hireMaterialBinding.Parse += (sender, args) => {
        var value = args.Value as decimal?;
        if (value != null) {
          args.Value = (double?)value.Value;
        } else {
          args.Value = null;
        }
      };
    }

    public ts_DataWorkVersion WorkVersion {
      get {
        return m_workVersion;
      }
      // Clearing first keeps exactly one item in bsData, and the publisher must be in the lookup
      // before Add pushes the values into the editors.
      set {
        this.bsData.Clear();
        m_workVersion = value;
        EnsurePublisherIsInLookup(m_workVersion.Publisher);
        this.bsData.Add(m_workVersion);
      }
    }

    /// <summary>
    /// If the publisher is missing, it is added and the list is sorted by Suchname and assigned as
    /// a new list; Contains uses the equality of ts_DataPersonal.
    /// </summary>
    private void EnsurePublisherIsInLookup(ts_DataPersonal publisher) {
      if (publisher == null) {
        return;
      }
      var dataSource = (IList<ts_DataPersonal>)this.cboPublisher.Properties.DataSource;
      if (!dataSource.Contains(publisher)) {
        dataSource.Add(publisher);
        dataSource = dataSource.OrderBy(p => p.Suchname).ToList();
        this.cboPublisher.Properties.DataSource = dataSource;
      }
    }

    /// <summary>
    /// Commits values still pending in the editors to the current work version.
    /// </summary>
    protected void EndEdit() {
      this.bsData.EndEdit();
    }

    private ts_DataWorkVersion m_workVersion;
  }
}
