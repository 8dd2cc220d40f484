/*
 * A user control that lists, adds, opens and deletes the notes of one person in a grid, with a
 * toolbar and a context menu that call the same actions. Setting Person goes through SetPers,
 * which checks the person's note permission and either binds the grid to that person's
 * Kontaktnotizen or leaves it unbound and disabled. New notes come from GetNew, which lazily
 * creates a note data object and attaches the current person. The grid layout and the note-type
 * dropdown entries are built in the Load handler, so they exist only after the control has loaded
 * at runtime.
 */
namespace Jalbeno.Kontakt.Forms.Controls
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using C1.Win.C1FlexGrid;
	using Jalbeno.Core;
	using Jalbeno.Core.Forms;
	using Jalbeno.Core.Forms.Grid;
	using Jalbeno.DataClasses;
	using Jalbeno.DataClasses.Global;
	using Jalbeno.DataClasses.Security;
	using Jalbeno.Framework.Annotations;
	using Jalbeno.DataClasses.Personal;

	public partial class ctrlNotes : UserControl, IPersonControl
	{
		private IPersonControl m_parentContainer;
		private ts_DataPersonal m_person;
		private ts_DataPersNotiz_C m_persNoteDal;
		/// <summary>
		/// Set once in the constructor and true when the license usage mode is Runtime; both the
		/// constructor and the Load handler skip all data work when it is false.
		/// </summary>
		private readonly bool m_isInDesignMode;

		#region Ctor

		public ctrlNotes()
		{
			InitializeComponent();

			grid.DataContextMenu = cMnuNotiz;

			m_isInDesignMode = LicenseManager.UsageMode == LicenseUsageMode.Runtime;
			if (!m_isInDesignMode)
			{
				return;
			}

			btnOpen.Image = ImageResources.Edit;
			btnNew.Image = ImageResources.Add;
			btnDelete.Image = ImageResources.Delete;

			// Permissions at or below Read disable the whole control as well as each button, and
			// EnableControls also unbinds the grid.
			SQLRight rights = ts_DataPersNotiz_C.GetPermission();
			if (rights <= SQLRight.Read)
			{
				Enabled = false;
				EnableControls(false);
			}
		}

		/// <summary>
		/// Always clears the grid's DataSource, so any caller that wants data shown must bind it
		/// again after calling this.
		/// </summary>
		private void EnableControls(bool enabled)
		{
			btnOpen.Enabled = enabled;
			btnNew.Enabled = enabled;
			btnDelete.Enabled = enabled;
			grid.Enabled = enabled;
			grid.DataSource = null;
		}

		private void ctrlNotes_Load(object sender, EventArgs e)
		{
			if (m_isInDesignMode)
			{
				InitNotizenLayout();

				// Nummer ist ein Intern-Feature
				nrToolStripMenuItem.Visible = ts_evt.Intern;

				// Each note type flagged IsSingel gets its own dropdown entry that carries the
				// type in Tag and shares btnNew_Click with the split button itself.
				foreach (var notizTyp in ts_evt.BasicCache.GetData_C<ts_DataNotizTyp_C>(ts_BasicData.NotizTyp).Where(n => n.IsSingel))
				{
					var menuItem = new ToolStripMenuItem(notizTyp.Name, CommunicationTypeHelper.GetImageforKontaktNewTyp(notizTyp.KomTyp), btnNew_Click)
						{
							Tag = notizTyp
						};
					btnNew.DropDownItems.Add(menuItem);
				}
			}
		}

		private void InitNotizenLayout()
		{
			// Clearing first keeps a repeated call from adding every column twice.
			grid.Columns.Clear();
			// The image column has no bound field; for each row it asks GetNoteTypeImageIndex for
			// a key and looks that key up in the image map.
			grid.Columns.Add(
				new UnboundImageGridColumn
					{
						AllowEditing = false,
						Caption = string.Empty,
						Name = "#Image#",
						DataType = typeof(object),
						GetImageFromDataDelegate = GetNoteTypeImageIndex,
						ImageAlign = ImageAlignEnum.RightCenter,
						ImageMap = GetCommunicationTypeImageMap(),
						Width = 20
					});

			grid.Columns.Add(
				new GridColumn("LastModified", ctrlNotes_SR.Column_LastModifiedOn_Caption, typeof(DateTime), 100)
					{
						Format = "g",
						AllowEditing = false
					});

			grid.Columns.Add(
				new GridColumn("UserNameModified", ctrlNotes_SR.Column_LastModifiedBy_Caption, typeof(string), 60)
					{
						AllowEditing = false
					});

			grid.Columns.Add(
				new LookupGridColumn(
					"NoteType", ctrlNotes_SR.Column_NoteType_Caption, typeof(ts_DataNotizTyp), 50,
					new GridColumnLookupConfiguration
						{
							DataSource = ts_evt.BasicCache.GetData_C<ts_DataNotizTyp_C>(ts_BasicData.NotizTyp),
							ColumnNames = "Name",
							ColumnWidths = "50",
							DisplayMember = "Name"
						}));


			grid.Columns.Add(
				new GridColumn(
					"Inhalt", ctrlNotes_SR.Column_Subject_Caption, typeof(string), 140)
				);
			grid.Columns.Add(
				new GridColumn(
					"Notizen", ctrlNotes_SR.Column_Content_Caption, typeof(string), 400)
				);
			// Internal installations get four extra raw columns that other users never see.
			if (ts_evt.Intern)
			{
				grid.Columns.Add(new GridColumn("Von", "von", typeof(string), 60));
				grid.Columns.Add(new GridColumn("Bis", "bis", typeof(string), 60));
				grid.Columns.Add(new GridColumn("BriefNr", "BriefNr", typeof(string), 60));
				grid.Columns.Add(new GridColumn("WartungID", "WartungID", typeof(string), 60));
			}
		}

		private void SetPers([CanBeNull] ts_DataPersonal person)
		{
			m_person = person;
			// A null person unbinds the grid and disables the controls before returning.
			if (m_person == null)
			{
				EnableControls(false);
				return;
			}

			// Read binds the data only after EnableControls(false), because that call clears
			// DataSource; binding first would leave the grid empty.
			switch (ts_DataPersNotiz_C.GetPermissionByPerson(person))
			{
				case GroupRight.None:
					EnableControls(false);
					break;
				case GroupRight.Read:
					EnableControls(false);
					grid.DataSource = m_person.Kontaktnotizen;
					break;
				case GroupRight.Edit:
					EnableControls(true);
					grid.DataSource = m_person.Kontaktnotizen;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private IDictionary GetCommunicationTypeImageMap()
		{
			return new Dictionary<int, Image>
				{
					{ 0, null },
					{ 1, ImageResources.Phone },
					{ 2, ImageResources.SmartPhone },
					{ 3, ImageResources.Fax },
					{ 4, ImageResources.NewMessage },
					{ 5, ImageResources.WebGlobe },
					{ 6, ImageResources.NewDocument }
				};
		}

		/// <summary>
		/// Returns a key into GetCommunicationTypeImageMap; for example a BusinessPhone note type
		/// gives 1, the Phone image, while a null note, a missing type or an unlisted KomTyp gives
		/// 0, which maps to no image.
		/// </summary>
		private int GetNoteTypeImageMapKey(ts_DataPersNotiz note)
		{
			if (note == null)
			{
				return 0;
			}
			if (note.NoteType != null)
			{
				switch (note.NoteType.KomTyp)
				{
					case ts_DataKomTyp.KomTyp.Phone:
					case ts_DataKomTyp.KomTyp.BusinessPhone:
						return 1;
					case ts_DataKomTyp.KomTyp.Mobiltelefon1:
						return 2;
					case ts_DataKomTyp.KomTyp.Fax:
						return 3;
					case ts_DataKomTyp.KomTyp.EMail:
						return 4;
					case ts_DataKomTyp.KomTyp.Internetadresse:
						return 5;
					case ts_DataKomTyp.KomTyp.Sonstiges:
						return 6;
				}
			}
			return 0;
		}

		private object GetNoteTypeImageIndex(object notaData)
		{
			return GetNoteTypeImageMapKey(notaData as ts_DataPersNotiz);
		}

		#endregion Ctor

		#region IPersonControl Members

		public void RejectChanges()
		{
		}

		public void Save()
		{
			// Pending grid edits are written through the grid's own save routine.
			grid.TrySaveUnsavedData();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IPersonControl ParentContainer
		{
			get { return m_parentContainer; }
			set { m_parentContainer = value; }
		}

		#endregion IPersonControl Members

		#region EventHandler

		/// <summary>
		/// The note data object is created on first use and reused afterwards; IsDirty is cleared
		/// after Person is assigned, so the new note starts unmarked.
		/// </summary>
		private ts_DataPersNotiz GetNew()
		{
			if (m_persNoteDal == null)
			{
				m_persNoteDal = new ts_DataPersNotiz_C(ts_evt.aktConnection, -1);
			}
			var nota = m_persNoteDal.GetNew();
			nota.Person = m_person;
			nota.IsDirty = false;
			return nota;
		}

		private void grid_AddingNew(object sender, AddingNewEventArgs e)
		{
			var newObj = GetNew();
			// Rows added directly in the grid always get the note type with key 5 from the
			// KontaktNotizTyp cache.
			newObj.NoteType = ts_evt.BasicCache.GetDataByPK<ts_DataNotizTyp>(ts_BasicData.KontaktNotizTyp, 5);
			e.NewObject = newObj;
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			var newObj = GetNew();
			// The split button's own click has no Tag and falls back to the key-5 type; dropdown
			// entries carry their note type in Tag.
			if (((ToolStripItem)sender).Tag != null)
			{
				newObj.NoteType = (ts_DataNotizTyp)((ToolStripItem)sender).Tag;
			}
			else
			{
				newObj.NoteType = ts_evt.BasicCache.GetDataByPK<ts_DataNotizTyp>(ts_BasicData.KontaktNotizTyp, 5);
			}

			// Needs a non-null m_person, since the note goes straight into that person's list.
			m_person.Kontaktnotizen.Insert(0, newObj); // ganz oben einfügen
			grid.RereadDataFromDatasource(); // Muss zweimal sein!
			grid.RereadDataFromDatasource();

			grid.Focus();

		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
			OpenDetails();
		}

		private void OpenDetails()
		{
			// Does nothing when no row is current; after the modal dialog closes the grid rereads
			// so changes made in the dialog appear.
			var notiz = grid.Current as ts_DataPersNotiz;
			if (notiz != null)
			{
				var f = new frmPersNotiz
					{
						PersonalNotiz = notiz
					};

				f.ShowDialog();
				grid.RereadDataFromDatasource();
			}
		}

		private void Delete()
		{
			// The grid asks for confirmation with this caption before removing the current row.
			grid.DeleteCurrent(ctrlNotes_SR.DeleteNoteConfirmation_Caption);
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			Delete();
		}

		private void nrToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// This menu item is shown only when ts_evt.Intern is set; it asks the current note for
			// a new BriefNr.
			var notiz = grid.Current as ts_DataPersNotiz;
			if (notiz != null)
			{
				notiz.NewBriefNr();
			}
		}

		private void cmnuNotizOpen_Click(object sender, EventArgs e)
		{
			OpenDetails();
		}

		private void cmnuNotizDel_Click(object sender, EventArgs e)
		{
			Delete();
		}

		#endregion EventHandler

		#region IPersonContainer Members

		[Browsable(false)]
		[CanBeNull]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ts_DataPersonal Person
		{
			get { return m_person; }
			// Every assignment goes through SetPers, so permissions are checked again and the grid
			// is rebound each time the person changes.
			set { SetPers(value); }
		}

		#endregion IPersonContainer Members
	}
}
