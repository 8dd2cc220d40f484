/*
 * Edits a musical work and its versions. Work fields are bound to text boxes and lookups through
 * bsWork and bsDateOrYear, and its creators are shown in an editable grid. The version lookup's
 * EditValue is the current version, and each version change hands it to the tab pages in
 * m_pageHost. Configure must set the work, and optionally a preselected version, before
 * OnViewLoaded binds the lookup to the work's versions. Before a version change, the pages of the
 * outgoing version are validated and saved, and the change is cancelled if that fails. Save writes
 * the work first and then each saveable page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Regions;
using Jalbeno.CompositeExtensions.Regions;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Library.Works;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Framework.Language;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Validation;

namespace Jalbeno.Library.Forms.Works
{
	/// <summary>
	/// Serves as an IPagedView: PageHost, CanSave, IsDirty and Save below are the members the
	/// hosting view service works with. The nested ViewNameGenerator reads the same property bag
	/// keys that Configure reads.
	/// </summary>
	[UsedImplicitly]
	public class WorkDetailsView : ViewBase, IPagedView
	{
		private readonly IMessageService m_messageService;
		private readonly ICommandService m_commandService;
		private readonly IContactViewService m_contactViewService;
		private readonly IViewService m_viewService;
		/// <summary>
		/// Set only through the Work setter, normally from Configure. It is null until then, and
		/// the version, creator, save and delete code all read it.
		/// </summary>
		private ts_DataWork m_work;
		/// <summary>
		/// Created from tcVersionData in InitializePageHost; each of its pages gets the selected
		/// version as its PageModel.
		/// </summary>
		private IPageHost m_pageHost;
		/// <summary>
		/// Used only in AddNewWorkVersion, as a factory whose GetNew yields unsaved versions.
		/// </summary>
		private readonly Lazy<ts_DataWorkVersion_C> m_lazyWorkVersionsGenerator;
		/// <summary>
		/// Filled by Configure from the "workversion" entry; OnViewLoaded selects it instead of the
		/// first version.
		/// </summary>
		private ts_DataWorkVersion m_preselectedWorkVersion;

		/// <summary>
		/// Owns bsWork, bsDateOrYear and errorProviderEx, because they are created with it, so
		/// Dispose releases them together.
		/// </summary>
		private IContainer components;
		private ToolStrip tsHeader;
		private Label lblTitle;
		private Label lblLanguageCode;
		private Label lblDebutYear;
		private Label lblDescription;
		private TextBox txtTitle;
		private TextBox txtSubTitle;
		private TextBox txtDescription;
		private LookUpEdit cboLanguage;
		private ctrlDataClassGrid dcgCreators;
		private LookUpEdit cboWorkVersions;
		private GroupBox grpVersion;
		private TabControl tcVersionData;
		private Label lblOriginalTitle;
		private Label lblSubTitle;
		private TextBox txtOriginalTitle;
		private TextBox txtDebutYear;
		private ToolStripButton tsbtnNewWork;
		private ToolStripButton tsbtnSaveWork;
		private ToolStripButton tsbtnDeleteWork;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton tsbtnRefreshWork;
		/// <summary>
		/// Holds the current work, which is the source for every work field binding and for the
		/// view's Caption.
		/// </summary>
		private BindingSource bsWork;
		private Label lblGenre;
		private LookUpEdit cboGenre;
		private Button btnAddNewAuthor;
		private TextBox txtDebutPlace;
		private Label lblDebutPlace;
		/// <summary>
		/// Holds the work's DebutDateOrYear object, so txtDebutYear binds to its DisplayValue
		/// rather than to a property of the work.
		/// </summary>
		private BindingSource bsDateOrYear;
		/// <summary>
		/// Receives the errors that bsDateOrYear's BindingComplete reports; CanSave refuses to save
		/// while any are set.
		/// </summary>
		private ErrorProviderEx errorProviderEx;
		private Label lblTonality;
		private TextBox txtTonality;

		public WorkDetailsView([NotNull]IEnumerable<IWorkVersionPage> pages, [NotNull] IMessageService messageService, [NotNull] ICommandService commandService, [NotNull] IContactViewService contactViewService, [NotNull] IViewService viewService)
		{
			m_messageService = messageService;
			m_commandService = commandService;
			m_contactViewService = contactViewService;
			m_viewService = viewService;

			InitializeComponent();

			// Returns before anything reads the connection, caches or image resources, which the
			// designer cannot provide.
			if (DesignUtilities.InDesignMode)
			{
				return;
			}

			btnAddNewAuthor.Image = ImageResources.AddSoloist;

			// Lazy, so the version collection is built only when the first version is added.
			m_lazyWorkVersionsGenerator = new Lazy<ts_DataWorkVersion_C>(() => new ts_DataWorkVersion_C(ts_evt.aktConnection, -1));

			// These steps only configure controls and load lookup lists; the work itself arrives
			// later through Configure, and its versions through OnViewLoaded.
			InitializeMusicKeysLookup();
			InitializePageHost(pages);
			InitializeButtons();
			InitializeBindings();
			InitializeGrid();
			InitializeVersionsLookup();
			InitializeLanguageLookup();
			InitializeGenreLookup();
		}

		private void InitializeMusicKeysLookup()
		{
			// Only suggestions; txtTonality still accepts any text.
			var acsc = new AutoCompleteStringCollection();
			// Only the localized names of the MusicKeys values are kept; the enum values
			// themselves are dropped.
			acsc.AddRange(ts_Tools.GetLocalizedEnumValues<MusicKeys>().Select(kvp => kvp.Value).ToArray());
			txtTonality.AutoCompleteCustomSource = acsc;
		}


		private void InitializeGenreLookup()
		{
			// A single Name column with no header, so the dropdown reads as a plain list of genre
			// names.
			cboGenre.Properties.Columns.Add( new LookUpColumnInfo("Name"));
			cboGenre.Properties.ShowHeader = false;
			// Only types flagged with WorkTyp are offered as genres.
			cboGenre.Properties.DataSource = ts_evt.BasicCache.GetData_C<ts_DataTyp_C>(ts_BasicData.WorkTypen).Where(n => n.WorkTyp.IsFlaggedWith( ts_DataTyp.WorkTyps.WorkTyp)).ToList();
		}

		private void InitializeLanguageLookup()
		{
			// With null input allowed and empty NullText and prompt, a work with no language shows
			// a blank editor rather than placeholder text.
			EditorButtonTools.MakeNullableWithoutButton(cboLanguage);
			cboLanguage.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			cboLanguage.Properties.ShowHeader = false;
			cboLanguage.Properties.NullText = string.Empty;
			cboLanguage.Properties.NullValuePrompt = string.Empty;
			cboLanguage.Properties.NullValuePromptShowForEmptyValue = true;
			cboLanguage.Properties.DataSource = Languages.LanguageNames;
		}

		private void InitializeVersionsLookup()
		{
			cboWorkVersions.Properties.Columns.Add( new  LookUpColumnInfo( "Version"));
			cboWorkVersions.Properties.DisplayMember = "Version";
			cboWorkVersions.Properties.ShowHeader = false;
			// Null input is off, so the user cannot clear the lookup, and CurrentWorkVersion stays
			// set once a version is chosen.
			cboWorkVersions.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

			// Rename, add and delete buttons exist only with write permission.
			if (ts_DataWork_C.GetPermission() > SQLRight.Read)
			{
				cboWorkVersions.Properties.Buttons.Add(EditorButtonTools.CreateNewButton(ButtonKind.Edit));
				cboWorkVersions.Properties.Buttons.Add(EditorButtonTools.CreateNewButton(ButtonKind.Add));
				cboWorkVersions.Properties.Buttons.Add(EditorButtonTools.CreateNewButton(ButtonKind.Delete));
			}

			// Buttons are told apart by comparing their Tag with a ButtonKind; a button whose Tag
			// matches none of the three does nothing here.
			cboWorkVersions.Properties.ButtonClick += (sender, args) =>
			{
				if (Equals(args.Button.Tag, ButtonKind.Delete))
				{
					DeleteCurrentWorkVersion();
				}
				else if (Equals(args.Button.Tag, ButtonKind.Add))
				{
					AddNewWorkVersion();
				}
				else if (Equals(args.Button.Tag, ButtonKind.Edit))
				{
					EditNewWorkVersion();
				}
			};
		}

		private void DeleteCurrentWorkVersion()
		{
			// At least one version must remain, so a work with a single version cannot lose it.
			if (m_work.Versions.Count <= 1)
			{
				m_messageService.ShowError(string.Format(Properties.Resources.WorkDetailsView_DeleteCurrentWorkVersionNotPossible, CurrentWorkVersion.Version, CurrentWorkVersion.Work.Title));
				return;
			}
			// Captured before the dialog, so the version removed is the one named in the
			// confirmation question.
			var workVersion = CurrentWorkVersion;

			var hasUserConfirmed = m_messageService.AskConfirmationQuestion(string.Format(Properties.Resources.WorkDetailsView_DeleteCurrentWorkVersionConfirmationQuestion, workVersion.Version), Properties.Resources.WorkDetailsView_DeleteCurrentWorkVersionConfirmationWord);
			if (!hasUserConfirmed)
			{
				return;
			}

			try
			{
				// IndexOf searches for the selected instance. Configure puts the passed version
				// instance into the list, so this also finds a preselected version.
				var index = m_work.Versions.IndexOf(workVersion);
				m_work.Versions.RemoveAt(index);
			}
			catch (Exception exception)
			{
				m_messageService.ShowErrorWithDetails(Properties.Resources.WorkDetailsView_DeleteCurrentWorkVersionFailed, exception);
				return;
			}

			// Setting the edit value raises EditValueChanging while the removed version is still
			// current, so its pages are saved and its handler detached.
			var firstWorkVersion = m_work.Versions.First();
			cboWorkVersions.EditValue = firstWorkVersion;
		}

		private void AddNewWorkVersion()
		{
			var versionNameBox = new InputBox(string.Empty, Properties.Resources.WorkDetailsView_NewVersionNamePrompt, Properties.Resources.WorkDetailsView_NewVersionDialogCaption, 100, false);
			var dialogResult = versionNameBox.ShowDialog();
			if (dialogResult != DialogResult.OK || string.IsNullOrEmpty(versionNameBox.TextValue))
			{
				return;
			}

			// GetNew gives an unsaved version, which is named and linked to the work before it is
			// saved.
			var newVersion = m_lazyWorkVersionsGenerator.Value.GetNew();
			newVersion.Version = versionNameBox.TextValue;
			newVersion.Work = m_work;

			// The version is added to the list only after it has been saved.
			try
			{
				newVersion.Save();
			}
			catch (Exception exception)
			{
				m_messageService.ShowErrorWithDetails(Properties.Resources.WorkDetailsView_SaveFailed, exception);
				return;
			}

			m_work.Versions.Add(newVersion);
			// Selecting the new version raises EditValueChanging, which first saves the previous
			// version's pages; if that fails, the new version stays in the list but is not
			// selected.
			cboWorkVersions.EditValue = newVersion;
		}

		private void EditNewWorkVersion()
		{
			if (CurrentWorkVersion == null)
			{
				return;
			}

			// The dialog starts with the current name, so OK without an edit writes the same name
			// back.
			var versionNameBox = new InputBox(CurrentWorkVersion.Version, Properties.Resources.WorkDetailsView_EditNewWorkVersionPrompt, Properties.Resources.WorkDetailsView_EditNewWorkVersionCaption, 100, false);
			var dialogResult = versionNameBox.ShowDialog();
			if (dialogResult != DialogResult.OK || string.IsNullOrEmpty(versionNameBox.TextValue))
			{
				return;
			}

			// Changing Version also raises PropertyChanged, which refreshes the lookup text
			// through CurrentWorkVersionOnPropertyChanged.
			CurrentWorkVersion.Version = versionNameBox.TextValue;
			cboWorkVersions.Refresh();
		}

		private void InitializeGrid()
		{
			// The smart save, cursor and cancel dialog settings below replace the designer's
			// values, which are false in InitializeComponent.
			dcgCreators.Grid.DrawMode = DrawModeEnum.OwnerDraw;
			dcgCreators.AllowAddNew = true;
			dcgCreators.AllowEditing = true;
			dcgCreators.AllowDelete = true;
			dcgCreators.EnableSmartSave = true;
			dcgCreators.EnableDefaultCancelDialog = true;
			dcgCreators.EnableCursor = true;

			// Only contacts of category Komponist can be chosen as persons.
			dcgCreators.Columns.Add(new LookupGridColumn("Person", Properties.Resources.WorkDetailsView_CreatorsGridPersonCaption, typeof(ts_DataPersonal), 120, new GridColumnLookupConfiguration
				{
					AllowNull = false,
					AutoComplete = true,
					DataSource = new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter { Adressart = ts_DataContactCategory.ts_Adressart.Komponist })
				}));
			dcgCreators.Columns.Add(new FlaggedEnumGridColumn<WorkCreatorJob>("Job", Properties.Resources.WorkDetailsView_CreatorsGridJobCaption, 120));
			dcgCreators.Columns.Add(new GridColumn("Note", Properties.Resources.WorkDetailsView_CreatorsGridNoteCaption, typeof(string)));

			// Rows added in the grid take their object from dcgCreators_AddingNew instead of a
			// default instance.
			dcgCreators.AddingNew += dcgCreators_AddingNew;
		}

		private void dcgCreators_AddingNew([NotNull] object sender, [NotNull] AddingNewEventArgs e)
		{
			// The new creator is not saved here, unlike in btnAddNewAuthor_Click; grid rows are
			// written through the grid itself, for example by TrySaveUnsavedData in IsDirty.
			var details = new ts_DataWorkCreator_C(ts_evt.aktConnection, -1).GetNew();
			// New grid rows belong to this work from the start.
			details.Work = Work;
			e.NewObject = details;
		}

		private void InitializeBindings()
		{
			// A type as data source lets the bindings be built before any work is assigned; the
			// Work setter adds the instance.
			bsWork.DataSource = typeof (ts_DataWork);

			// The view's Caption is bound to Title, so the view is labelled with the work's title.
			this.DataBindings.Add("Caption", bsWork, "Title");

			txtTitle.DataBindings.Add("Text", bsWork, "Title");
			txtOriginalTitle.DataBindings.Add("Text", bsWork, "OriginalTitle");
			txtSubTitle.DataBindings.Add("Text", bsWork, "SubTitle");
			txtDescription.DataBindings.Add("Text", bsWork, "Description");
			// Formatting is on, so bad input raises a binding exception, which BindingComplete
			// turns into an error on the control that CanSave checks.
			txtDebutYear.DataBindings.Add("Text", bsDateOrYear, "DisplayValue", true);
			txtTonality.DataBindings.Add("Text", bsWork, "Tonality");
			bsDateOrYear.BindingComplete += (sender, args) => errorProviderEx.SetError(args.Binding.Control, args.Exception != null ? args.Exception.Message : null);
			// Formatting is on for both lookup bindings, which lets the NullValue settings below
			// take effect.
			var languageBinding = cboLanguage.DataBindings.Add("EditValue", bsWork, "Language", true);
			// Clearing the editor writes null to Language.
			languageBinding.NullValue = null;
			languageBinding.DataSourceNullValue = null;
			var genreBinding = cboGenre.DataBindings.Add("EditValue", bsWork, "Genre", true);
			// Clearing the editor writes null to Genre.
			genreBinding.NullValue = null;
			genreBinding.DataSourceNullValue = null;
			txtDebutPlace.DataBindings.Add("Text", bsWork, "DebutPlace");
		}

		private void InitializeButtons()
		{
			tsbtnNewWork.Image = ImageResources.NewDocument;
			// Save and Delete depend on write permission; New depends on whether the command can
			// run.
			tsbtnNewWork.Enabled = m_commandService.CanExecuteCommand("jalbeno.library.CreateNewWork", null);
			tsbtnSaveWork.Image = ImageResources.Save;
			// The permission is read once for Save and again for Delete, and both buttons get the
			// same enabled state.
			tsbtnSaveWork.Enabled = ts_DataWork_C.GetPermission() > SQLRight.Read;
			tsbtnDeleteWork.Image = ImageResources.Delete;
			tsbtnDeleteWork.Enabled = ts_DataWork_C.GetPermission() > SQLRight.Read;
			tsbtnRefreshWork.Image = ImageResources.Refresh;
		}

		protected override void OnViewLoaded()
		{
			// Configure must have set a work before the view loads, or m_work is null here.
			cboWorkVersions.Properties.DataSource = m_work.Versions;

			// Either branch sets the edit value, so EditValueChanged hands the version to the
			// selected page and subscribes to the version's PropertyChanged.
			if (m_preselectedWorkVersion != null)
			{
				cboWorkVersions.EditValue = m_preselectedWorkVersion;
			}
			else
			{
				cboWorkVersions.SelectFirstItem();
			}
		}

		/// <summary>
		/// The "workversion" entry takes precedence over "work". A bag with neither entry leaves
		/// m_work unset.
		/// </summary>
		public void Configure([NotNull] IViewConfiguration configuration)
		{
			object workVersionObject;
			if (configuration.PropertyBag.TryGetValue("workversion", out workVersionObject))
			{
				// Work is taken from the version itself; a "work" entry is then ignored.
				m_preselectedWorkVersion = (ts_DataWorkVersion)workVersionObject;
				Work = m_preselectedWorkVersion.Work;
				var workVersions = Work.Versions;
				// The passed version replaces its own entry in the list, found by WorkVersionId,
				// so the lookup can select that exact instance. It ends up last in the list.
				var modifiedVersions = workVersions.Where(n => n.WorkVersionId != m_preselectedWorkVersion.WorkVersionId).ToList();
				modifiedVersions.Add(m_preselectedWorkVersion);
				// The list is replaced rather than edited, and OnViewLoaded binds the lookup to
				// this new list.
				Work.Versions = new WorkVersionList(Work, modifiedVersions);
			}
			else
			{
				object workObject;
				if (configuration.PropertyBag.TryGetValue("work", out workObject))
				{
					Work = (ts_DataWork)workObject;
				}
			}
		}

		/// <summary>
		/// Must not be set to null; the setter reads Creators and DebutDateOrYear at once.
		/// </summary>
		[NotNull]
		public ts_DataWork Work
		{
			get
			{
				return m_work;
			}
			set
			{
				m_work = value;
				// The grid works directly on the work's Creators collection, so rows added or
				// deleted there change that collection.
				dcgCreators.DataSource = m_work.Creators;

				// Add appends to the list that bsWork built from the type set in
				// InitializeBindings, and the bound controls then show this item as current.
				bsWork.Add(value);
				bsDateOrYear.Add(value.DebutDateOrYear);
			}
		}

		private void InitializePageHost([NotNull] IEnumerable<IWorkVersionPage> pages)
		{
			m_pageHost = new TabControlPageHost(tcVersionData);
			// Tabs appear in OrderIndex order, whatever the order in which pages were passed in.
			foreach (var page in pages.OrderBy(p => p.OrderIndex))
			{
				m_pageHost.AddPage(page);
			}
			// Tabs that were not visible when the version changed pick up the current version on
			// first display.
			m_pageHost.SelectedPageChanged += (sender, args) =>
			{
				m_pageHost.SelectedPage.PageModel = CurrentWorkVersion;
			};

			tcVersionData.ResumeLayout(false);
			tcVersionData.PerformLayout();
		}

		[CanBeNull]
		private ts_DataWorkVersion CurrentWorkVersion
		{
			get
			{
				// The lookup's EditValue is the only record of the current version; the 'as' cast
				// gives null while nothing is selected.
				return cboWorkVersions.EditValue as ts_DataWorkVersion;
			}
		}

		public IPageHost PageHost
		{
			get
			{
				return m_pageHost;
			}
		}

		public OperationResult CanSave
		{
			get
			{
				// Pushes pending control edits into the objects before errors are read. Binding
				// errors are checked first, then the work's own validation. Pages are not checked
				// here.
				bsWork.EndEdit();
				bsDateOrYear.EndEdit();
				// For example, debut year input that raised a binding error returns the generic
				// validation message, and ValidateObject is never called.
				if (errorProviderEx.HasErrors)
				{
					return OperationResult.Failed(Properties.Resources.WorkDetailsView_ValidationFailed);
				}

				var validationResult = ValidationHelper.ValidateObject(m_work);
				if (!validationResult.IsValid)
				{
					return OperationResult.Failed(ValidationHelper.GetDialogErrorMessage(validationResult));
				}
				return OperationResult.Succeeded();
			}
		}

		public bool IsDirty
		{
			get
			{
				// Reading this property commits pending edits and saves unsaved creator rows as a
				// side effect.
				bsWork.EndEdit();
				bsDateOrYear.EndEdit();
				dcgCreators.FinishEditing(false);
				dcgCreators.TrySaveUnsavedData();

				if (m_work.IsDirty)
				{
					return true;
				}

				// The work is checked first; pages count only if the work itself is clean.
				return m_pageHost.Pages.OfType<ISaveableContent>().Any((p) => p.IsDirty);
			}
		}

		/// <summary>
		/// The work is saved before any page. Pages are saved in order and saving stops at the
		/// first failure; earlier saves stay. Exceptions become a failed result.
		/// </summary>
		public OperationResult Save()
		{
			try
			{
				string message;
				// Save reports failure through its return value and message; a false result
				// returns before any page is saved.
				if (!m_work.Save(out message))
				{
					return OperationResult.Failed(message);
				}

				// Every saveable page is saved whether dirty or not, unlike
				// SaveCurrentWorkVersion, which checks CanSave first and skips clean pages.
				foreach (var pageContent in m_pageHost.Pages.OfType<ISaveableContent>())
				{
					var result = pageContent.Save();
					if (!result.Success)
					{
						return result;
					}
				}

				return OperationResult.Succeeded();
			}
			catch (Exception e)
			{
				return OperationResult.Failed(e.Message);
			}
		}

		private void tsbtnDelete_Click([NotNull] object sender, [NotNull] EventArgs e)
		{
			DeleteWork();
		}

		private void DeleteWork()
		{
			// The confirmation question names the work by its title.
			var hasUserConfirmed = m_messageService.AskConfirmationQuestion(string.Format(Properties.Resources.WorkDetailsView_DeleteWorkConfirmationQuestion, Work.Title), Properties.Resources.WorkDetailsView_DeleteWorkConfirmationWord);
			if (!hasUserConfirmed)
			{
				return;
			}

			try
			{
				// The view closes only when Delete reports success.
				if (Work.Delete()) Close(true);
			}
			catch (Exception exception)
			{
				// Only exceptions reach this message; a false result from Delete just leaves the
				// view open.
				m_messageService.ShowErrorWithDetails(Properties.Resources.WorkDetailsView_DeleteWorkFailed, exception);
			}
		}

		private void tsbtnNew_Click([NotNull] object sender, [NotNull] EventArgs e)
		{
			// This is the same command that InitializeButtons checked with CanExecuteCommand to
			// enable this button.
			m_commandService.ExecuteCommand("jalbeno.library.CreateNewWork", null);
		}

		private void tsbtnSave_Click([NotNull] object sender, [NotNull] EventArgs e)
		{
			// Saving is handed to the view service instead of calling Save directly.
			m_viewService.SaveView(this, false);
		}

		/// <summary>
		/// Runs before the selection moves, while CurrentWorkVersion is still the old version. If
		/// its pages fail validation or saving, the change is cancelled and the old version stays
		/// selected.
		/// </summary>
		private void cboWorkVersions_EditValueChanging([NotNull] object sender, [NotNull] ChangingEventArgs e)
		{
			// Pages still hold the old version as their PageModel here, so they save that
			// version's data.
			var result = SaveCurrentWorkVersion();
			if (!result.Success)
			{
				// AddLine appends the failing page's message to the general save-failed text.
				m_messageService.ShowError(Properties.Resources.WorkDetailsView_SaveCurrentWorkVersionFailed.AddLine(result.Message));
				e.Cancel = true;
				return;
			}

			if (CurrentWorkVersion != null)
			{
				// Pairs with the subscription in EditValueChanged, so each version is subscribed
				// only while it is selected.
				CurrentWorkVersion.PropertyChanged -= CurrentWorkVersionOnPropertyChanged;
			}
		}

		private void CurrentWorkVersionOnPropertyChanged([NotNull] object sender, [NotNull] PropertyChangedEventArgs propertyChangedEventArgs)
		{
			// Only a change to the Version name needs the lookup repainted, because that is the
			// lookup's display member.
			if (propertyChangedEventArgs.PropertyName == "Version")
			{
				cboWorkVersions.Refresh();
			}
		}

		[NotNull]
		private OperationResult SaveCurrentWorkVersion()
		{
			// Each page is validated before it is saved, and clean pages are skipped. The first
			// failing page ends the loop.
			foreach (var pageContent in m_pageHost.Pages.OfType<ISaveableContent>())
			{
				var validationResult = pageContent.CanSave;
				if (!validationResult.Success)
				{
					return validationResult;
				}

				if (pageContent.IsDirty)
				{
					var result = pageContent.Save();
					if (!result.Success)
					{
						return result;
					}
				}
			}

			return OperationResult.Succeeded();
		}

		/// <summary>
		/// Runs only after EditValueChanging has accepted the change, so the previous version's
		/// pages are already saved.
		/// </summary>
		private void cboWorkVersions_EditValueChanged([NotNull] object sender, [NotNull] EventArgs e)
		{
			var selectedVersion = (ts_DataWorkVersion)cboWorkVersions.EditValue;
			// Only the visible page receives the version now; the other pages get it from the
			// SelectedPageChanged handler when they are shown.
			m_pageHost.SelectedPage.PageModel = selectedVersion;
			selectedVersion.PropertyChanged += CurrentWorkVersionOnPropertyChanged;
		}

		private void btnAddNewAuthor_Click([NotNull] object sender, [NotNull] EventArgs e)
		{
			// Commits the row being edited before a row is added and the grid is re-read.
			dcgCreators.FinishEditing(false);

			var addContactParameter = new AddContactParameter
			{
				OpenText = Properties.Resources.WorkDetailsView_AddNewAuthorSelectButtonCaption,
				AddressType = ts_DataContactCategory.ts_Adressart.Komponist
			};
			// With a null result, nothing is created and the grid is left as it is.
			var result = m_contactViewService.AddContact(addContactParameter);
			if (result == null)
			{
				return;
			}

			var details = new ts_DataWorkCreator_C(ts_evt.aktConnection, -1).GetNew();
			details.Work = Work;
			details.Person = result.Person;
			// The creator is saved before it is added to the work's collection.
			details.Save();

			Work.Creators.Add(details);
			// The grid shows the added creator only after a re-read.
			dcgCreators.RereadDataFromDatasource();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				// Disposing components also disposes the binding sources and the error provider
				// created with it in InitializeComponent.
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: texts, positions and images come from the resource file through
		/// ApplyResources, and InitializeGrid later overrides several of the grid flags set here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkDetailsView));
			this.tsHeader = new System.Windows.Forms.ToolStrip();
			this.tsbtnNewWork = new System.Windows.Forms.ToolStripButton();
			this.tsbtnSaveWork = new System.Windows.Forms.ToolStripButton();
			this.tsbtnDeleteWork = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbtnRefreshWork = new System.Windows.Forms.ToolStripButton();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblLanguageCode = new System.Windows.Forms.Label();
			this.lblDebutYear = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.txtSubTitle = new System.Windows.Forms.TextBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.cboLanguage = new DevExpress.XtraEditors.LookUpEdit();
			this.dcgCreators = new Jalbeno.Core.Forms.ctrlDataClassGrid();
			this.cboWorkVersions = new DevExpress.XtraEditors.LookUpEdit();
			this.grpVersion = new System.Windows.Forms.GroupBox();
			this.tcVersionData = new System.Windows.Forms.TabControl();
			this.lblOriginalTitle = new System.Windows.Forms.Label();
			this.lblSubTitle = new System.Windows.Forms.Label();
			this.txtOriginalTitle = new System.Windows.Forms.TextBox();
			this.txtDebutYear = new System.Windows.Forms.TextBox();
			this.bsWork = new System.Windows.Forms.BindingSource(this.components);
			this.lblGenre = new System.Windows.Forms.Label();
			this.cboGenre = new DevExpress.XtraEditors.LookUpEdit();
			this.btnAddNewAuthor = new System.Windows.Forms.Button();
			this.txtDebutPlace = new System.Windows.Forms.TextBox();
			this.lblDebutPlace = new System.Windows.Forms.Label();
			this.bsDateOrYear = new System.Windows.Forms.BindingSource(this.components);
			this.errorProviderEx = new Jalbeno.Framework.Forms.ErrorProviderEx(this.components);
			this.lblTonality = new System.Windows.Forms.Label();
			this.txtTonality = new System.Windows.Forms.TextBox();
			this.tsHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboLanguage.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dcgCreators)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboWorkVersions.Properties)).BeginInit();
			this.grpVersion.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsWork)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboGenre.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsDateOrYear)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderEx)).BeginInit();
			this.SuspendLayout();
			// 
			// tsHeader
			// 
			resources.ApplyResources(this.tsHeader, "tsHeader");
			this.tsHeader.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsHeader.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbtnNewWork,
			this.tsbtnSaveWork,
			this.tsbtnDeleteWork,
			this.toolStripSeparator1,
			this.tsbtnRefreshWork});
			this.tsHeader.Name = "tsHeader";
			// 
			// tsbtnNewWork
			// 
			this.tsbtnNewWork.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbtnNewWork, "tsbtnNewWork");
			this.tsbtnNewWork.Name = "tsbtnNewWork";
			this.tsbtnNewWork.Click += new System.EventHandler(this.tsbtnNew_Click);
			// 
			// tsbtnSaveWork
			// 
			this.tsbtnSaveWork.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbtnSaveWork, "tsbtnSaveWork");
			this.tsbtnSaveWork.Name = "tsbtnSaveWork";
			this.tsbtnSaveWork.Click += new System.EventHandler(this.tsbtnSave_Click);
			// 
			// tsbtnDeleteWork
			// 
			this.tsbtnDeleteWork.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbtnDeleteWork, "tsbtnDeleteWork");
			this.tsbtnDeleteWork.Name = "tsbtnDeleteWork";
			this.tsbtnDeleteWork.Click += new System.EventHandler(this.tsbtnDelete_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// tsbtnRefreshWork
			// 
			this.tsbtnRefreshWork.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbtnRefreshWork, "tsbtnRefreshWork");
			this.tsbtnRefreshWork.Name = "tsbtnRefreshWork";
			// 
			// lblTitle
			// 
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.Name = "lblTitle";
			// 
			// lblLanguageCode
			// 
			resources.ApplyResources(this.lblLanguageCode, "lblLanguageCode");
			this.lblLanguageCode.Name = "lblLanguageCode";
			// 
			// lblDebutYear
			// 
			resources.ApplyResources(this.lblDebutYear, "lblDebutYear");
			this.lblDebutYear.Name = "lblDebutYear";
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.Name = "lblDescription";
			// 
			// txtTitle
			// 
			resources.ApplyResources(this.txtTitle, "txtTitle");
			this.txtTitle.Name = "txtTitle";
			// 
			// txtSubTitle
			// 
			resources.ApplyResources(this.txtSubTitle, "txtSubTitle");
			this.txtSubTitle.Name = "txtSubTitle";
			// 
			// txtDescription
			// 
			resources.ApplyResources(this.txtDescription, "txtDescription");
			this.txtDescription.Name = "txtDescription";
			// 
			// cboLanguage
			// 
			resources.ApplyResources(this.cboLanguage, "cboLanguage");
			this.cboLanguage.Name = "cboLanguage";
			this.cboLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboLanguage.Properties.Buttons"))))});
			// 
			// dcgCreators
			// 
			this.dcgCreators.AllowDelete = true;
			this.dcgCreators.AllowFiltering = false;
			this.dcgCreators.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
			this.dcgCreators.AllowSorting = true;
			this.dcgCreators.CurrentRowIndex = -1;
			resources.ApplyResources(this.dcgCreators, "dcgCreators");
			this.dcgCreators.EnableCursor = false;
			this.dcgCreators.EnableDefaultCancelDialog = false;
			this.dcgCreators.EnableSmartSave = false;
			this.dcgCreators.HighLightRowAlways = false;
			this.dcgCreators.IsMenuVisible = false;
			this.dcgCreators.Name = "dcgCreators";
			this.dcgCreators.PrintOptions = null;
			this.dcgCreators.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.dcgCreators.ShowDataContextMenueInEmptyAre = false;
			this.dcgCreators.ShowPrintButton = false;
			// 
			// cboWorkVersions
			// 
			resources.ApplyResources(this.cboWorkVersions, "cboWorkVersions");
			this.cboWorkVersions.Name = "cboWorkVersions";
			this.cboWorkVersions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboWorkVersions.Properties.Buttons"))))});
			this.cboWorkVersions.EditValueChanged += new System.EventHandler(this.cboWorkVersions_EditValueChanged);
			this.cboWorkVersions.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cboWorkVersions_EditValueChanging);
			// 
			// grpVersion
			// 
			resources.ApplyResources(this.grpVersion, "grpVersion");
			this.grpVersion.Controls.Add(this.tcVersionData);
			this.grpVersion.Name = "grpVersion";
			this.grpVersion.TabStop = false;
			// 
			// tcVersionData
			// 
			resources.ApplyResources(this.tcVersionData, "tcVersionData");
			this.tcVersionData.Name = "tcVersionData";
			this.tcVersionData.SelectedIndex = 0;
			// 
			// lblOriginalTitle
			// 
			resources.ApplyResources(this.lblOriginalTitle, "lblOriginalTitle");
			this.lblOriginalTitle.Name = "lblOriginalTitle";
			// 
			// lblSubTitle
			// 
			resources.ApplyResources(this.lblSubTitle, "lblSubTitle");
			this.lblSubTitle.Name = "lblSubTitle";
			// 
			// txtOriginalTitle
			// 
			resources.ApplyResources(this.txtOriginalTitle, "txtOriginalTitle");
			this.txtOriginalTitle.Name = "txtOriginalTitle";
			// 
			// txtDebutYear
			// 
			resources.ApplyResources(this.txtDebutYear, "txtDebutYear");
			this.txtDebutYear.Name = "txtDebutYear";
			// 
			// lblGenre
			// 
			resources.ApplyResources(this.lblGenre, "lblGenre");
			this.lblGenre.Name = "lblGenre";
			// 
			// cboGenre
			// 
			resources.ApplyResources(this.cboGenre, "cboGenre");
			this.cboGenre.Name = "cboGenre";
			this.cboGenre.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboGenre.Properties.Buttons"))))});
			// 
			// btnAddNewAuthor
			// 
			resources.ApplyResources(this.btnAddNewAuthor, "btnAddNewAuthor");
			this.btnAddNewAuthor.Name = "btnAddNewAuthor";
			this.btnAddNewAuthor.UseVisualStyleBackColor = true;
			this.btnAddNewAuthor.Click += new System.EventHandler(this.btnAddNewAuthor_Click);
			// 
			// txtDebutPlace
			// 
			resources.ApplyResources(this.txtDebutPlace, "txtDebutPlace");
			this.txtDebutPlace.Name = "txtDebutPlace";
			// 
			// lblDebutPlace
			// 
			resources.ApplyResources(this.lblDebutPlace, "lblDebutPlace");
			this.lblDebutPlace.Name = "lblDebutPlace";
			// 
			// errorProviderEx
			// 
			this.errorProviderEx.ContainerControl = this;
			// 
			// lblTonality
			// 
			resources.ApplyResources(this.lblTonality, "lblTonality");
			this.lblTonality.Name = "lblTonality";
			// 
			// txtTonality
			// 
			this.txtTonality.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.txtTonality.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			resources.ApplyResources(this.txtTonality, "txtTonality");
			this.txtTonality.Name = "txtTonality";
			// 
			// WorkDetailsView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cboWorkVersions);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.lblTonality);
			this.Controls.Add(this.txtTonality);
			this.Controls.Add(this.txtDebutPlace);
			this.Controls.Add(this.lblDebutPlace);
			this.Controls.Add(this.btnAddNewAuthor);
			this.Controls.Add(this.cboGenre);
			this.Controls.Add(this.lblGenre);
			this.Controls.Add(this.txtDebutYear);
			this.Controls.Add(this.txtOriginalTitle);
			this.Controls.Add(this.lblSubTitle);
			this.Controls.Add(this.lblOriginalTitle);
			this.Controls.Add(this.dcgCreators);
			this.Controls.Add(this.grpVersion);
			this.Controls.Add(this.cboLanguage);
			this.Controls.Add(this.txtSubTitle);
			this.Controls.Add(this.txtTitle);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.lblDebutYear);
			this.Controls.Add(this.lblLanguageCode);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.tsHeader);
			this.Name = "WorkDetailsView";
			this.tsHeader.ResumeLayout(false);
			this.tsHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboLanguage.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dcgCreators)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboWorkVersions.Properties)).EndInit();
			this.grpVersion.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bsWork)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboGenre.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsDateOrYear)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderEx)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		[UsedImplicitly]
		public class ViewNameGenerator : IViewNameGenerator
		{
			/// <summary>
			/// Builds the name as Id, a colon and the work id. For example, Id "works" and work id
			/// 42 give "works:42", and with neither entry the name ends in a bare colon. Here
			/// "work" is checked before "workversion".
			/// </summary>
			public string GetViewName(IViewConfiguration configuration)
			{
				object workObject;
				var workId = string.Empty;
				if (configuration.PropertyBag.TryGetValue("work", out workObject))
				{
					var work = (ts_DataWork)workObject;
					// The invariant culture keeps the id free of culture-specific formatting, so
					// the same work yields the same name on any machine.
					workId = work.WorkId.ToString(CultureInfo.InvariantCulture);
				}
				else if (configuration.PropertyBag.TryGetValue("workversion", out workObject))
				{
					workId = ((ts_DataWorkVersion)workObject).WorkId.ToString(CultureInfo.InvariantCulture);
				}
				return configuration.Id + ":" + workId;
			}
		}
	}
}
