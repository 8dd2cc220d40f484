/*
 * A grid control that shows a person's additional data entries, with a lookup column for the entry
 * type and a free-text value column. Setting Person builds the columns once, stores the person and
 * binds its ZusatzDaten collection. Editing is enabled only when the "AbPersZusatzDaten"
 * permission is not None and the person is not locked. Save writes the person back only when it is
 * dirty and shows any error message. RejectChanges and the delete menu item both rebind the grid
 * afterwards, and new rows are built in AddingNew and attached to the current person.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;

namespace Jalbeno.Kontakt.Forms.Controls
{
	public partial class ctrl_PersZusatzDaten : UserControl, IPersonControl
	{
		#region Properties

		private ts_DataPersonal m_person;
		private readonly IMessageService m_messageService;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IPersonControl ParentContainer { get; set; }

		#endregion

		public ctrl_PersZusatzDaten()
		{
			InitializeComponent();

			// In design mode the message service is not resolved, so m_messageService stays null
			// there.
			if (DesignUtilities.InDesignMode) return;
			m_messageService = Dependency.Resolve<IMessageService>(null);
		}

		#region Methods 

		void initFlexGrid()
		{
			// Columns are added only on the first call, so the type lookup list is loaded once and
			// kept for later persons.
			if (ctrlDataClassGrid.Columns.Count != 0) return;

			// Only types with write permission are offered, and AllowNull false means every row
			// needs a type.
			ctrlDataClassGrid.Columns.Add(new LookupGridColumn("Typ", ctrl_PersZusatzDaten_SR.Column_AdditionalDataName_Caption, typeof(ts_DataPersZusatzTyp), 120, new GridColumnLookupConfiguration
				                                    		{
																AllowNull = false, 
																ColumnNames = "Bez", 
																DataSource = ts_DataPersZusatzTyp_C.GetPerZusatzTypesWithWritePermission().ToList(), 
																DisplayMember = "Bez",
				                                    		}));
			ctrlDataClassGrid.Columns.Add(new GridColumn("ZDValue", ctrl_PersZusatzDaten_SR.Column_AdditionalDataValue_Caption, typeof(string)));

			ctrlDataClassGrid.ExtendLastColumn = true;
			ctrlDataClassGrid.AllowEditing = true;
			ctrlDataClassGrid.AllowDelete = true;
			ctrlDataClassGrid.AllowAddNew = true;
			ctrlDataClassGrid.EnableSmartSave = true;
		}

		void initZusatzdaten()
		{
			// Without a person or without any right, editing is switched off and the grid keeps
			// its previous data source.
			if (m_person != null && ts_Security.GetPermission("AbPersZusatzDaten") != SQLRight.None)
			{
				// A locked person is still bound but shown read-only.
				AlloWEdit(!m_person.IsLocked);

				ctrlDataClassGrid.DataSource = m_person.ZusatzDaten;
				return;
			}

			AlloWEdit(false);
		}

		void AlloWEdit(bool val)
		{
			ctrlDataClassGrid.AllowEditing = val;
			ctrlDataClassGrid.AllowAddNew = val;
			ctrlDataClassGrid.AllowDelete = val;
		}

		void SetPers(ts_DataPersonal person)
		{
			initFlexGrid();

			// A null person is ignored, so m_person and the grid keep the previous person.
			if (person != null)
			{
				m_person = person;
				initZusatzdaten();
			}
		}

		public void RejectChanges()
		{
			if (!IsDisposed && m_person != null)
			{
				m_person.RejectChanges();
				// Rebinding makes the grid show the restored collection.
				initZusatzdaten();
			}
		}

		public void Save()
		{
			if (m_person != null && m_person.IsDirty)
			{
				string message;
				if (!m_person.Save(out message)) m_messageService.ShowError(message);
			}
		}

		private void DeleteInfo()
		{
			var selectedRow = ctrlDataClassGrid.Current as ts_DataPersZusatz;
			if (selectedRow != null)
			{
				// The entry is deleted at once, then the collection is reloaded and rebound so the
				// row disappears.
				selectedRow.Delete();

				m_person.ReloadZusatzdaten();
				initZusatzdaten();
			}
		}

		#endregion

		private void cmnuZusatzDel_Click(object sender, EventArgs e)
		{
			DeleteInfo();
		}

		private void flx_Zusatzdaten_MouseEnterCell(object sender, RowColEventArgs e)
		{
			tipBeschreibung.RemoveAll();

			// The tooltip follows the grid's current row, not the cell under the mouse.
			var selectedRow = ctrlDataClassGrid.Current as ts_DataPersZusatz;
			if (selectedRow != null && selectedRow.Typ != null)
			{
				tipBeschreibung.ToolTipTitle = string.Format("{0} ({1})", selectedRow.Typ, selectedRow.Typ.Typ);
				tipBeschreibung.SetToolTip(ctrlDataClassGrid, selectedRow.Typ.Bemerkung + " ");
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ts_DataPersonal Person
		{
			get { return m_person; }
			set
			{
				SetPers(value);
			}
		}

		private void ctrlDataClassGrid_AddingNew(object sender, AddingNewEventArgs e)
		{
			// The new row is tied to the current person before the grid receives it through
			// e.NewObject.
			var row = new ts_DataPersZusatz_C(ts_evt.aktConnection, -1).GetNew();
			row.Personal = Person;

			e.NewObject = row;
		}
	}
}
