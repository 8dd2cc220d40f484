/*
 * Builds and handles the right-click menu of the cast grid. ShowContextMenue clears ctmsCast and
 * fills it for the clicked cell with cast entries, default-cast shortcuts, cast status, copy,
 * paste and delete items, role toggles from GetValue, contract assignment, and person status
 * items. Each menu item carries its payload in Tag (a day, a CastDetailMenuItemData, a role, a
 * cast record, a status type or an activity), and the click handlers read it back. The handlers
 * take the contract from row UserData and the activity from header-row UserData, save cast
 * records, and then redraw through SetCell and the sum refresh methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Chor.Properties;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using C1.Win.C1FlexGrid.Util;
using Global = Jalbeno.DataClasses.Global;

namespace Jalbeno.Chor.Forms
{
    public partial class frmMABesetzung : ViewBase, IConfigurable<IViewConfiguration> {
		#region Methods

		/// <summary>
		/// In week mode this returns the distinct productions of every column on that day that has
		/// an activity. Otherwise it returns the selected Production as a one-element array, or an
		/// empty array when none is selected.
		/// </summary>
		IEnumerable<Jalbeno.DataClasses.Dispo.ts_DataStueck> GetProductions(DateTime day)
		{
			if (m_productionOrWeeksValue == ProductionOrWeeks.Week)
			{
				// The day offset from the period start indexes DayCols. For example, a period
				// starting on Monday and a Wednesday day give index 2; a day outside the period
				// would index out of range.
				var index = day.Subtract(m_manager.Period.Start).Days;
				var productions = m_manager.DayCols[index].Cols.Where(n => n.Activity != null).Select(n => n.Activity.Stueck).Distinct();
				return productions;
			}
			if (Production == null)
			{
				return new Jalbeno.DataClasses.Dispo.ts_DataStueck[0];
			}
			else
			{
				return new Jalbeno.DataClasses.Dispo.ts_DataStueck[] { Production };
			}
		}

		void OpenBonus_Click(object sender, EventArgs e)
		{
			// Tag must hold the DateTime stored when the item was built, otherwise the cast
			// throws.
			var day = (DateTime)((ToolStripMenuItem)sender).Tag;
			OpenBonusDialog(day);
		}

		/// <summary>
		/// Column and row 0 are headers, so clicks there and clicks with no Department add nothing.
		/// Past those checks the menu is rebuilt from scratch.
		/// </summary>
		[LocalizationRequired(true)]
		void ShowContextMenue(int col, int row)
		{
            if (col <= 0 || row <= 0)
            {
            	return;
            }
		    if (Department == null)
		    {
		        return;
		    }
		    ctmsCast.Items.Clear();
			// Null when the row is not a contract row. Such rows get only the contract item.
			var firstContract = fg.Rows[row].UserData as ts_DataPersContractPerso;
			// The activity of a column is stored on header row 0. It is null for period columns
			// without an activity.
			var activity = fg.GetUserData(0, col) as ts_DataAuff;

			// Columns that are not ActivityOrPeriodCol return here with the menu already cleared,
			// so the menu is empty.
			if (!(fg.Cols[col].UserData is ActivityOrPeriodCol))
			{
				return;
			}
			if (activity != null)
			{
				// Cast hinzufügen
				bool isCastReadonly = IsCastReadonly;
				var firstContract1 = fg.Rows[row].UserData as ts_DataPersContractPerso;
				if (firstContract1 != null)
				{
					// This includes canceled records. With exactly one record the item opens it
					// directly; with several, it gets one sub-item per role, each tagged with its
					// record.
					var castBesetzung = m_manager.CastPerAuffManager.GetCastWithCanceled(activity, firstContract1.Vertrag.Person);
					// zugesagte Besetzungsdaten
					if (castBesetzung != null)
					{
						var tsmiCast = new ToolStripMenuItem(Resources.frmMABesetzung_OpenCast_MenuCaption);
						if (castBesetzung.Count() == 1)
						{
							tsmiCast.Tag = new CastDetailMenuItemData { Cast = castBesetzung[0], Row = row, Col = col };
							tsmiCast.Click += TsmiCastOnClick;
						}
						else
						{
							foreach (var ds in castBesetzung)
							{
								var tsmiRole = new ToolStripMenuItem(ds.Rolle) { Tag = new CastDetailMenuItemData { Cast = ds, Row = row, Col = col } };
								tsmiRole.Click += TsmiCastOnClick;
								tsmiCast.DropDownItems.Add(tsmiRole);
							}
						}
						ctmsCast.Items.Add(tsmiCast);
					}
					{
						// The cast history item is added for every contract row, even without a
						// cast record. The background colour item needs at least one record.
						var tsmiCast = new ToolStripMenuItem(Resources.frmMABesetzung_CastMenuItemCaption);
						tsmiCast.Click += tsmiCastDetailsList_Click;
						ctmsCast.Items.Add(tsmiCast);
						if (castBesetzung != null)
						{
							var tsmiSetBackColor =
								new ToolStripMenuItem(Resources.frmMABesetzung_ShowContextMenue_SetBackColor, ImageResources.Color)
								{
								    Enabled = !isCastReadonly
								};
						    tsmiSetBackColor.Click += SetColor;
							ctmsCast.Items.Add(tsmiSetBackColor);
						}
					}
				}
				{
					// The default-cast, status, copy, paste and delete items depend only on the
					// activity, not on a contract row. They are disabled while the cast is
					// read-only.
					if (m_viewSetting.ShowFirstCast)
					{
						var firstMenuItem = CreateFirstMenuItem();
						firstMenuItem.Enabled = !isCastReadonly;
                        ctmsCast.Items.Add(firstMenuItem);
					}
					if (m_viewSetting.ShowSecondCast)
					{
						var secondMenuItem = CreateSecondMenuItem();
						secondMenuItem.Enabled = !isCastReadonly;
                        ctmsCast.Items.Add(secondMenuItem);
					}


					if (m_viewSetting.ShowCastStatusMenu)
					{
						var tsmiSetCastStatus = BuildSetCastStatusMenuitems();
						tsmiSetCastStatus.Enabled = !isCastReadonly;
						ctmsCast.Items.Add(tsmiSetCastStatus);
					}

                    ctmsCast.Items.Add(new ToolStripSeparator());

					var tsmiCopyCast = new ToolStripMenuItem(Resources.frmMABesetzung_CopyCastMenuItemCaption)
					                                       {Enabled = fg.Selection.LeftCol == fg.Selection.RightCol && !isCastReadonly};
					tsmiCopyCast.Click += CopyCastMenuItemOnClick;
                    ctmsCast.Items.Add(tsmiCopyCast);

					var tsmiPasteCast = new ToolStripMenuItem(Resources.frmMABesetzungPasteCastMenuItemCaption)
					{Enabled = !isCastReadonly };
					tsmiPasteCast.Click += PasteCastMenuItemOnClick;
                    ctmsCast.Items.Add(tsmiPasteCast);
                    ctmsCast.Items.Add(new ToolStripSeparator());
					var tsmiDeleteCast = new ToolStripMenuItem(Resources.frmMABesetzung_DeleteCastMenuItem_Caption) { Enabled = !isCastReadonly };
					tsmiDeleteCast.Click += DeleteAll;
					tsmiDeleteCast.Image = ImageResources.Delete;
                    ctmsCast.Items.Add(tsmiDeleteCast);

					// Appends one toggle per role for the clicked person when the selection is a
					// single cell.
					GetValue(firstContract1, activity, Department);
				}
			}
			{
                // The contract item is added for any ActivityOrPeriodCol, whether or not it has an
                // activity.
                ctmsCast.Items.Add(new ToolStripSeparator());

				// Vertrag hinzufügen
                var tsmiSetContract = new ToolStripMenuItem(Jalbeno.Core.Forms.Properties.Resources.frmMABesetzung_SetCastToolStripItemText) { Enabled = !IsCastReadonly };
				tsmiSetContract.Click += SetContract;
                ctmsCast.Items.Add(tsmiSetContract);
			}

			// Status items need a single-row selection on a contract row.
			if (fg.Row != fg.RowSel || firstContract == null)
			{
				return;
			}
			// The status items are always listed, but they are enabled only when the user's right
			// in the person's owner group, for the Mit area, is Yes.
			var securityOk = Global.ts_evt.Security.User.RightInGroup(firstContract.Vertrag.Person.BesitzerGruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.Mit) ==
							 GroupRight.Yes;
		    if (ctmsCast.Items.Count > 0)
		    {
		        ctmsCast.Items.Add(new ToolStripSeparator());
		        
		    }
			// Ja/Nein/Unbestimmt hinzufügen
			foreach (var statusTyp in Global.ts_evt.BasicCache.GetData_C<ts_DataStatusTyp_C>(Global.ts_BasicData.DataStatusTyp).Where(n => n.StatusArt < eStatusArt.SPACER))
			{
				var tsmiAddStatus = new ToolStripMenuItem(statusTyp.Name) { Tag = statusTyp, Enabled = securityOk };
				tsmiAddStatus.Click += AddStatus;
				ctmsCast.Items.Add(tsmiAddStatus);
			}
			// Status löschen und bearbeiten
			if (fg.Row != fg.RowSel)
			{
				return;
			}
			// These are the statuses in the column's period. Each one gets an edit item and a
			// delete item, both tagged with the status.
			var personStatus = m_manager.GetPersstatus(firstContract.Vertrag.Person, ((ActivityOrPeriodCol)fg.Cols[col].UserData).Period);
			if (personStatus.Any())
			{
                ctmsCast.Items.Add(new ToolStripSeparator());
			}

			foreach (var status in personStatus)
			{

				var tsmiEdit = new ToolStripMenuItem(string.Format(Resources.frmMABesetzung_EditStatusMenuItem_Caption, status.StatusTyp.Name, status.DisplayPeriod)) { Image = ImageResources.Edit, Tag = status, Enabled = securityOk };
				tsmiEdit.Click += EditStatus;
                ctmsCast.Items.Add(tsmiEdit);
				var tsmiDelete = new ToolStripMenuItem(string.Format(Resources.frmMABesetzung_DeleteStatusMenuItem_Caption, status.StatusTyp.Name, status.DisplayPeriod)) { Image = ImageResources.Delete, Tag = status, Enabled = securityOk };
				tsmiDelete.Click += DeleteStatus;
                ctmsCast.Items.Add(tsmiDelete);
			}
		}

		void TsmiCastOnClick(object sender, EventArgs eventArgs)
		{
			// Opens details for just the one record captured in Tag, at the row and column stored
			// when the menu was built.
			var data = (CastDetailMenuItemData)((ToolStripItem)sender).Tag;
			OpenCastDetails(data.Row, data.Col, new[] { data.Cast });
		}

		/// <summary>
		/// Tag 0 marks the first default cast and Tag 1 the second, since both items share the
		/// CastDefault handler. GroupId 105 with SortId 0 and 5 orders the pair.
		/// </summary>
		ToolStripMenuItemEx CreateFirstMenuItem()
		{
			var tsmiFirstCast = new ToolStripMenuItemEx(m_viewSetting.FirstCastLabel)
			{
			    Tag = 0,
				GroupId = 105,
				SortId = 0
			};
			tsmiFirstCast.Click += CastDefault;
		    tsmiFirstCast.ShowOnlyWithActivity = true;
            return tsmiFirstCast;
		}
        

		ToolStripMenuItemEx CreateSecondMenuItem()
		{
			var tsmiSecondCast = new ToolStripMenuItemEx(Resources.frmMABesetzung_CastSecondDefaultCastMenuItem_Caption)
			{
			    Tag = 1,
				GroupId = 105,
				SortId = 5
			};
			tsmiSecondCast.Click += CastDefault;
		    tsmiSecondCast.ShowOnlyWithActivity = true;
            return tsmiSecondCast;
		}

		
		
		/// <summary>
		/// Only a single-cell selection, with Col equal to ColSel, gets role items. The roles of
		/// the production are those owned by the department's group, and the view settings then
		/// filter them for the person. No separator is added when no role remains.
		/// </summary>
		void GetValue(ts_DataPersContractPerso firstContract, ts_DataAuff activity, ts_DataDienstplanArten department)
		{
			if (fg.Col != fg.ColSel)
			{
				return;
			}

			if (!fg.Selection.IsSingleCell || firstContract == null || activity == null || department == null)
			{
				return;
			}
			var std = activity.Stueck.Roles.Where(n => n.BesitzerID == department.GruppeID);
			var roles = m_viewSetting.FilterRoles(std, firstContract.Vertrag.Person).ToList();
			if (!roles.Any())
			{
				return;
			}
			var isReadOnly = IsCastReadonly;
			ctmsCast.Items.Add(new ToolStripSeparator());
			foreach (var t in roles)
			{
				var tsmi = new ToolStripMenuItem(m_viewSetting.GetRoleEntryText(t, firstContract.Vertrag, activity.Stueck.IsMultiPart)) { Enabled = !isReadOnly};
				// A default-cast entry for this person in the activity's season with
				// UnderstudyPosition 0 counts as first cast. Any other position counts as second.
				// Both suffixes and their notes can appear on one item.
				var ksd1 = t.GetDefaultCast(activity.Season).FirstOrDefault(n => n.PersNr1 == firstContract.Vertrag.PersNr && n.UnderstudyPosition == 0);
				var ksd2 = t.GetDefaultCast(activity.Season).FirstOrDefault(n => n.PersNr1 == firstContract.Vertrag.PersNr && n.UnderstudyPosition != 0);
				if (ksd1 != null)
				{
					tsmi.Text += Resources.frmMABesetzung_FirstCastSuffix;
					tsmi.Text = tsmi.Text.Add(ksd1.Note, " - ");
					tsmi.Enabled = !isReadOnly;
				}
				if (ksd2 != null)
				{
					tsmi.Text += Resources.frmMABesetzung_SecondCastSuffix;
					tsmi.Text = tsmi.Text.Add(ksd2.Note, " - ");
					tsmi.Enabled = !isReadOnly;
				}

                var castList = m_manager.CastPerAuffManager.GetCast(activity, firstContract.Vertrag.Person);
				if (castList != null)
				{
					// A role is already cast when one of the person's records points to this role
					// as its BesetzungStd.
					var castBesetzung = castList.FirstOrDefault(bb => bb.BesetzungStd != null && bb.BesetzungStd == t);
					// Besetzungsdaten
					if (castBesetzung != null)
					{
						// A cast role shows as checked, and clicking it deletes the record held in
						// Tag. An uncast role below holds the role in Tag and adds it on click.
						tsmi.CheckState = CheckState.Checked;
						tsmi.Click += tsmi_Delete;
						tsmi.Tag = castBesetzung;
						ctmsCast.Items.Add(tsmi);
						continue;
					}
				}
				// Besetzungsdaten
				tsmi.Tag = t;
				tsmi.Click += tsmi_Add;
				ctmsCast.Items.Add(tsmi);
			}
		}

        /// <summary> Builds the set cast status menuitems. </summary>
        /// <returns></returns>
        ToolStripItem BuildSetCastStatusMenuitems()
        {
            var tsmiSetCastStatus = new ToolStripMenuItem(Resources.frmMABesetzung_SetCastStatusMenuItemCaption);
            // Statuses with id 0 are left out, and the rest are sorted by Sort.
            var castStatusList = Global.ts_evt.BasicCache.GetData_C<ts_DataCastStatus_C>(Global.ts_BasicData.DataBesetzungStatus).Where(a => a.CastStatusId != 0).OrderBy(a => a.Sort);
            foreach (var castStatusItem in castStatusList)
            {
                // Argument 1 comes first, so the caption reads short name, then name. For example,
                // NameShort "C" and Name "Confirmed" give "C - Confirmed".
                var tsiCastStatus = tsmiSetCastStatus.DropDown.Items.Add(string.Format("{1} - {0}", castStatusItem.Name, castStatusItem.NameShort));
                tsiCastStatus.Name = castStatusItem.Name;
                tsiCastStatus.Tag = castStatusItem;
                tsiCastStatus.Click += SetCastStatusToolStripMenuItem_Click;
            }
            return tsmiSetCastStatus;
        }

        /// <summary> Set cast status tool strip menu item click. </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void SetCastStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Goes over every selected column that has an activity and every contract row. The
            // chosen status is set and saved on each of the person's cast records, and the cell is
            // redrawn. Row sums and the work-area sum are refreshed once afterwards.
            var button = (ts_DataCastStatus)((ToolStripItem)sender).Tag;
            var selection = fg.Selection;
            for (var col = selection.LeftCol; col <= selection.RightCol; col++)
            {
                var col1 = col;
                // SetStatus ausgewählter Zellen
                var activityOrPeriodCol = fg.Cols[col].UserData as ActivityOrPeriodCol;
                if (activityOrPeriodCol == null || activityOrPeriodCol.Activity == null)
                {
                    continue;
                }
                for (var row = selection.TopRow; row <= selection.BottomRow; row++)
                {
                    var firstContract = fg.Rows[row].UserData as ts_DataPersContractPerso;
                    if (firstContract == null)
                    {
                        continue;
                    }
                    var castList = m_manager.CastPerAuffManager.GetCast(activityOrPeriodCol.Activity, firstContract.Vertrag.Person);
                    // zugesagte Besetzungsdaten
                    if (castList == null)
                    {
                        continue;
                    }
                    foreach (var data in castList)
                    {
                        data.CastStatus = button;
                        data.Save();
                    }
                    SetCell(row, col1, activityOrPeriodCol, firstContract);
                }
            }
            SetSumInGrid(selection.TopRow, selection.BottomRow);
            RefreshWorkAreaSum(fg.Selection);
        }

		/// <summary> Handles the Click event of the tsmiCastDetailsList control. </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void tsmiCastDetailsList_Click(object sender, EventArgs e)
		{
			// Uses the current cursor cell, fg.Col and fg.Row, not coordinates stored in Tag.
			var activity = fg.GetUserData(0, fg.Col) as ts_DataAuff;
			if (activity == null)
			{
				return;
			}

			var firstContract = fg.Rows[fg.Row].UserData as ts_DataPersContractPerso;
			if (firstContract == null)
			{
				return;
			}

			var cast = m_manager.CastPerAuffManager.GetCastWithCanceled(activity, firstContract.Vertrag.Person);

			frmCastHistory frDetails;
			// When there are no records the history opens with an empty list, so the dialog still
			// appears.
			if (cast == null)
			{
				frDetails = new frmCastHistory(new List<ts_DataBesetzungData>(), activity);
			}
			else
			{
				frDetails = new frmCastHistory(cast, activity);
			}

			frDetails.ShowDialog();
		}

		/// <summary> cast menu: setze Backcolor. </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void SetColor(object sender, EventArgs e)
		{
			// The row index must lie inside the grid and below the header row.
			if (fg.Row <= 0 || fg.Row >= fg.Rows.Count)
			{
				return;
			}
			var firstContract = fg.Rows[fg.Row].UserData as ts_DataPersContractPerso;
			if (firstContract == null)
			{
				return;
			}
			var apOrPerCol = fg.Cols[fg.Col].UserData as ActivityOrPeriodCol;
			if (apOrPerCol == null)
			{
				return;
			}
			var activity = fg.GetUserData(0, fg.Col) as ts_DataAuff;
			if (activity == null)
			{
				return;
			}
			var castList = m_manager.CastPerAuffManager.GetCast(activity, firstContract.Vertrag.Person);
			// Only the first cast record of the person for this activity is coloured.
			var cast = castList == null ? null : castList.FirstOrDefault();
			if (cast != null)
			{
				var selectedColor = cast.CastBackColor;
				if (m_colorService.ShowColorDialog(ref selectedColor))
				{
					// Choosing white clears the colour by storing Color.Empty, so the cell falls
					// back to its default background.
					if (selectedColor.Equals(Color.White))
					{
						cast.CastBackColor = Color.Empty;
					}
					else
					{
						cast.CastBackColor = selectedColor;
					}
					// The record is saved before the cell is redrawn, so the cell shows the stored
					// colour.
					cast.Save();
					SetCell(fg.Row, fg.Col, apOrPerCol, firstContract);
				}
			}
		}

		void tsmiDetails_Click(object sender, EventArgs e)
		{
			// Tag holds the activity whose cast is opened.
			var activity = (ts_DataAuff)((ToolStripItem)sender).Tag;
            OpenActivityCast(activity);
		}

		#endregion
	}
}
