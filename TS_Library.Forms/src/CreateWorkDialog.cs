/*
 * Edits a caller-supplied ts_DataWork through bsWork, which binds its title, original title and
 * genre. Load adds Work to bsWork, so Work should be set before the form loads. OK validates Work
 * and keeps the dialog open on errors.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Jalbeno.Core;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework;
using Jalbeno.Framework.Validation;

namespace Jalbeno.Library.Forms.Works
{
	public partial class CreateWorkDialog : Form
	{
		readonly Lazy<IMessageService> m_lazyMessageService;

		public CreateWorkDialog()
		{
			InitializeComponent();

			if (DesignUtilities.InDesignMode)
				return;

			InitializeBinding();
			InitializeGenreLookup();
			
			// Lazy, so the message service is resolved only when the first validation error is
			// shown.
			m_lazyMessageService = new Lazy<IMessageService>(() => Core.InversionOfControl.Dependency.Resolve<IMessageService>(null));
		}

		public ts_DataWork Work { get; set; }

		void InitializeBinding()
		{
			// Typing the source lets the bindings below find their properties before any Work is
			// added.
			bsWork.DataSource = typeof(ts_DataWork);
			txtTitle.DataBindings.Add("Text", bsWork, "Title");
			txtOriginalTitle.DataBindings.Add("Text", bsWork, "OriginalTitle");
			Binding genreBinding = cboGenre.DataBindings.Add("EditValue", bsWork, "Genre", true);
			// Null in both directions keeps an unselected genre as null in the Work.
			genreBinding.NullValue = null;
			genreBinding.DataSourceNullValue = null;
		}

		void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		void btnOk_Click(object sender, EventArgs e)
		{
			// On failure the dialog stays open with DialogResult unchanged, so the user can
			// correct the input.
			var result = ValidationHelper.ValidateObject(Work);
			if (!result.IsValid)
			{
				string message = ValidationHelper.GetDialogErrorMessage(result);
				m_lazyMessageService.Value.ShowError(message);
				return;
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		void InitializeGenreLookup()
		{
			cboGenre.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name"));
			cboGenre.Properties.ShowHeader = false;
			// Only cached work types flagged as Genre are listed, shown by their Name column.
			cboGenre.Properties.DataSource =
				ts_evt.BasicCache.GetData_C<ts_DataTyp_C>(ts_BasicData.Works).Where(n => n.WorkTyp.IsFlaggedWith(ts_DataTyp.WorkTyps.Genre)).ToList();
			cboGenre.Properties.NullValuePrompt = Properties.Resources.CreateWorkDialog_GenreNullValuePrompt;
			cboGenre.Properties.NullValuePromptShowForEmptyValue = true;
			cboGenre.Properties.NullText = string.Empty;
		}

		void CreateWorkDialog_Load(object sender, EventArgs e)
		{
			if (DesignUtilities.InDesignMode)
				return;

			// Adding Work makes it the current item, so the controls show and edit its values.
			bsWork.Add(Work);
		}
	}
}
