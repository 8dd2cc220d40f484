/*
 * Turns the person search form's filter inputs into SQL WHERE fragments and handles the form's
 * search-related events. The SqlWhere helpers each add one address test (city, postal code,
 * country) to a condition string through a subselect on ABPersAdresse. GetZusatzSqlString and
 * GetKontaktNotizSqlString turn the additional-data grid and the note filters into IN or NOT IN
 * subselects on PersH.PersNr. Most handlers reset or change filter controls and then call
 * RunSelection(GetSqlString()), so a user action usually starts a new search; m_breakSearch is a
 * shared flag that several of them set around these calls. SaveControlValue and loadControlValue
 * walk the control tree recursively to store and restore filter inputs in a ts_DataVerteiler keyed
 * by control name, and SetCount refreshes the status text and the menu items that depend on the
 * result.
 */
using DevExpress.XtraEditors;
using Jalbeno.Core;
using Jalbeno.Core.Events;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Connection;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Kontakt;
using lCase = Jalbeno.DataClasses.Global.lCase;
using CheckState = System.Windows.Forms.CheckState;

// ReSharper disable RedundantStringFormatCall
// ReSharper disable RedundantNameQualifier

namespace Jalbeno.Kontakt.Forms
{
    public partial class frmPersSuche
    {
        #region SQLString Funktionen
        /// <summary>
        /// Returns sql unchanged when txtOrt is empty. Otherwise it builds a subselect on
        /// ABPersAdresse that matches the Ort column, with the optional collation suffix, using the
        /// operator stored in llblOrt.Tag. It then joins that subselect to sql with verknuepfung,
        /// which defaults to OR. Example: sql "A" with verknuepfung null gives "A OR (((sub)))",
        /// and an empty sql gives "((sub))".
        /// </summary>
        [Localizable(false)]
        string SqlWhereOrt(string sql, string verknuepfung)
        {
            var condition = string.Empty;
            if (string.IsNullOrEmpty(verknuepfung))
            {
                verknuepfung = "OR";
            }
            if (txtOrt.Text.Length > 0)
            {
                condition = "(";
                // Sortierung() is appended straight to the column name, so the COLLATE clause
                // applies to the Ort comparison when accents are to be ignored.
                condition = condition + "(" + SQLFeature.getlCaseArrayListSubSelect(txtOrt, "Ort" + Sortierung(), llblOrt.Tag.ToString(), DataClass.ABPersAdresse, "ABPersAdresse", "PersH.PersNr", "ABPersAdresse.PersNr") + ")";
                condition += ")";
            }
            else
            {
                return sql;
            }
            // By this point condition is never empty, so this test only decides whether an earlier
            // criterion exists; the first criterion gets no leading connector.
            if (condition.Length > 0 && sql.Length > 0)
            {
                condition = sql + " " + verknuepfung + " (" + condition + ")";
            }
            else
            {
                condition += sql;
            }
            return condition;
        }

        /// <summary>
        /// Same pattern as SqlWhereOrt for the PLZ column, with the operator taken from
        /// llblPlzLand.Tag. There is no collation suffix and no extra parentheses around the
        /// subselect.
        /// </summary>
        [Localizable(false)]
        string SqlWherePlz(string sql, string verknuepfung)
        {
            var condition = string.Empty;
            if (string.IsNullOrEmpty(verknuepfung))
            {
                verknuepfung = "OR";
            }
            if (txtPlz.Text.Length > 0)
            {
                condition = SQLFeature.getlCaseArrayListSubSelect(txtPlz, "PLZ", llblPlzLand.Tag.ToString(), DataClass.ABPersAdresse, "AbPersAdresse", "PersH.PersNr", "ABPersAdresse.PersNr");
            }
            else
            {
                return sql;
            }
            if (condition.Length > 0 && sql.Length > 0)
            {
                condition = sql + " " + verknuepfung + " (" + condition + ")";
            }
            else
            {
                condition += sql;
            }
            return condition;
        }

        /// <summary>
        /// Same pattern for the Land column. The operator is fixed to "=", and the value comes from
        /// the text of cbo_Land rather than from a link label.
        /// </summary>
        [Localizable(false)]
        string SqlWhereLand(string sql, string verknuepfung)
        {
            var condition = string.Empty;
            if (string.IsNullOrEmpty(verknuepfung))
            {
                verknuepfung = "OR";
            }
            if (cbo_Land.Text.Length > 0)
            {
                condition = SQLFeature.getlCaseArrayListSubSelect(cbo_Land, "Land", "=", DataClass.ABPersAdresse, "AbPersAdresse", "PersH.PersNr", "ABPersAdresse.PersNr");
            }
            else
            {
                return sql;
            }
            if (condition.Length > 0 && sql.Length > 0)
            {
                condition = string.Format("{0} {1} ({2})", sql, verknuepfung, condition);
            }
            else
            {
                condition += sql;
            }
            return condition;
        }
        #endregion SQLString Funktionen

        #region Neue Funktionen
        /// <summary>
        /// Returns early when there is no data source, which leaves the status text and menu states
        /// as they were.
        /// </summary>
        private void SetCount()
        {
            if (m_dataSource == null)
            {
                return;
            }
            // A result count equal to maxData is shown with a "> " prefix. Example: with maxData
            // 500 and exactly 500 rows, the message reads "> " followed by the message for 500.
            if (m_dataSource.Count == maxData)
            {
                EventHelper.PublishNotifyStatusTextChange("> " + string.Format(frmPersSuche_SR.SearchResult_Message, maxData));
            }
            else
            {
                EventHelper.PublishNotifyStatusTextChange(string.Format(frmPersSuche_SR.SearchResult_Message, m_dataSource.Count));
            }

            // Opening details depends on the data source count, while the export, mailing and
            // print items depend on dg.HasVisibleRows. The two groups can therefore differ when
            // the grid hides rows.
            ts_DetailOeffnen.Enabled = m_dataSource.Count != 0;
            tsmiCreateMailMergeDoc.Enabled = dg.HasVisibleRows;
            tsmiMailingNew.Enabled = dg.HasVisibleRows;
            tsmiMailingNewToAllAddresses.Enabled = dg.HasVisibleRows;
            mailingToolStripMenuItem.Enabled = dg.HasVisibleRows;
            exportierenToolStripMenuItem.Enabled = dg.HasVisibleRows;
            outlookToolStripMenuItem.Enabled = dg.HasVisibleRows;
            tsmiGridPrint.Enabled = dg.HasVisibleRows;
        }

        /// <summary>
        /// Returns the collation clause padded with spaces on both sides so it can follow a column
        /// name directly, or an empty string when the umlaut option is unchecked.
        /// </summary>
        [Localizable(false)]
        private string Sortierung()
        {
            if (umlauteIgnorierenToolStripMenuItem.Checked)
            {
                return " COLLATE Latin1_General_CI_AI ";
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds one subselect on ABPersZusatzDaten for each additional-data grid row that has a
        /// type selected, and joins them with AND plus a newline. Any exception discards every
        /// condition built so far and shows an error, so a partial string is never returned.
        /// </summary>
        [Localizable(false)]
        string GetZusatzSqlString()
        {
            var conditions = string.Empty;
            try
            {
                // Only the first Rows.Count - 1 rows are read and the last row is skipped. With
                // one row or fewer, no condition is built.
                var grdZSB = grid_ZusatzinfoSuche.Rows.Count - 1;

                if (grdZSB > 0)
                {
                    // The fields of the array elements are assigned in place without constructing
                    // the elements first.
                    var zSB = new lCase[grdZSB];
                    for (var i = 0; i < grdZSB; i++)
                    {
                        if (grid_ZusatzinfoSuche.Rows[i].Cells[0].Value != null)
                        {
                            // Column layout: cell 0 is the data type, cell 1 the invert flag, cell
                            // 2 the operator and cell 3 the value.
                            var invers = Convert.ToBoolean(grid_ZusatzinfoSuche.Rows[i].Cells[1].Value);
                            // The base criterion matches the type ID. Any comparison on the value
                            // goes into orCase further down.
                            zSB[i].returnField = "PersZDTypID";
                            var row = (ts_DataPersZusatzTyp)grid_ZusatzinfoSuche.Rows[i].Cells[0].Value;
                            zSB[i].wert = row.PersZDTypID;
                            zSB[i].VGO = "=";
                            zSB[i].op = true;
                            var vgo = Convert.ToString(grid_ZusatzinfoSuche.Rows[i].Cells[2].Value);
                            // AUTO resolves from the value cell. An empty value becomes EXISTS,
                            // anything else becomes "=". Example: AUTO with value "abc" is treated
                            // as "=".
                            if (vgo == "AUTO")
                            {
                                if (string.IsNullOrEmpty(Convert.ToString(grid_ZusatzinfoSuche.Rows[i].Cells[3].Value)))
                                {
                                    vgo = "EXISTS";
                                }
                                else
                                {
                                    vgo = "=";
                                }
                            }
                            // An inverted EXISTS yields a NOT IN on the type ID alone, selecting
                            // persons without any entry of that type, and continue skips the IN
                            // clause below. A plain EXISTS falls through to the IN clause with
                            // only the type ID test.
                            if (vgo == "EXISTS")
                            {
                                if (invers)
                                {
                                    conditions = conditions.Add(
                                        "PersH.PersNr NOT IN (Select ABPersZusatzDaten.PersNr FROM ABPersZusatzDaten WHERE " +
                                        zSB[i].GetSqlWhere(false) + ")",
                                        " AND " + Environment.NewLine);
                                    continue;
                                }
                            }
                            else if (!string.IsNullOrEmpty(vgo))
                            {
                                // A comparison operator gets a single orCase entry that holds the
                                // value test. Here the invert flag travels on the criterion itself
                                // rather than turning the subselect into NOT IN as the EXISTS
                                // branch does.
                                zSB[i].orCase = new lCase[1];
                                zSB[i].orCase[0].VGO = Convert.ToString(vgo + " ");
                                zSB[i].invers = invers;
                                // The value column is chosen from the row type: ZDInt for
                                // integers, ZDDate for dates, ZDText for everything else. For
                                // integers, Convert.ToInt32 turns an empty cell into 0.
                                if (row.Typ == ts_DataPersZusatzTyp.ZusatzdatenTyp.Integer)
                                {
                                    zSB[i].orCase[0].returnField = "ZDInt";
                                    zSB[i].orCase[0].wert =
                                        Convert.ToInt32(grid_ZusatzinfoSuche.Rows[i].Cells[3].Value);
                                }
                                else if (row.Typ == ts_DataPersZusatzTyp.ZusatzdatenTyp.Datetime)
                                {
                                    // A date row without a value adds no condition at all.
                                    if (grid_ZusatzinfoSuche.Rows[i].Cells[3].Value == null)
                                    {
                                        continue;
                                    }
                                    zSB[i].orCase[0].returnField = "ZDDate";
                                    zSB[i].orCase[0].wert = Convert.ToDateTime(grid_ZusatzinfoSuche.Rows[i].Cells[3].Value);
                                    zSB[i].orCase[0].isSQLExpression = true;
                                }
                                else
                                {
                                    zSB[i].orCase[0].returnField = "ZDText";
                                    var vCase = Convert.ToString(grid_ZusatzinfoSuche.Rows[i].Cells[3].Value);
                                    // VGO is trimmed because a trailing space was appended above.
                                    // A LIKE value without % is wrapped, so "Mei" becomes "%Mei%";
                                    // a value that already contains % is used as typed.
                                    if (zSB[i].orCase[0].VGO.Trim() == "LIKE" && vCase.IndexOf("%") == -1)
                                    {
                                        zSB[i].orCase[0].wert = "%" + vCase + "%";
                                    }
                                    else
                                    {
                                        zSB[i].orCase[0].wert = vCase;
                                    }

                                }
                            }
                            // Rows with a non-inverted EXISTS or an empty operator reach here with
                            // only the type ID test.
                            conditions = conditions.Add(
                                "PersH.PersNr IN (SELECT ABPersZusatzDaten.PersNr FROM ABPersZusatzDaten WHERE " +
                                zSB[i].GetSqlWhere(false) + ")", " AND " + Environment.NewLine);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Clearing the result means a failing row removes every additional-data condition,
                // not just its own.
                conditions = string.Empty;
                m_messageService.ShowError(frmPersSuche_SR.QueryAdditionalDataFailed, exception);
            }
            return conditions;
        }

        /// <summary>
        /// Gathers the note filters into one list of lCase criteria and wraps them in a single
        /// subselect over AbPersonalNotizen that returns PersNr values. If combining the criteria
        /// throws, an error is shown and an empty string is returned.
        /// </summary>
        [Localizable(false)]
        string GetKontaktNotizSqlString()
        {
            // The subselect's opening parenthesis is closed when the WHERE part is appended at the
            // end.
            var s = string.Format("PersH.PersNr in (SELECT DISTINCT {0}.PersNr FROM {1} WHERE ", "AbPersonalNotizen", "AbPersonalNotizen");
            var lListe = new List<lCase>();
            //Eigene Kontakte
            if (cb_eigKontakte.Checked)
            {
                // Restricts the search to notes whose UM column equals the current user's ID.
                lListe.Add(new lCase
                {
                    returnField = "AbPersonalNotizen.UM",
                    wert = ts_evt.Security.User.UserID,
                    VGO = "=",
                });
            }

            //Betreff
            if (txtBetreff.Text.Length > 0)
            {
                var op = llblBetreff.Tag.ToString();
                string subjectPattern;
                // For LIKE, the trimmed subject is wrapped in * wildcards, so "Rechnung" becomes
                // "*Rechnung*". SetWildcard receives the criterion by ref so it can write into it.
                if (op.ToUpper() == "LIKE")
                {
                    subjectPattern = "*" + txtBetreff.Text.Trim() + "*";
                }
                else
                {
                    subjectPattern = txtBetreff.Text.Trim();
                }
                var lCase = new lCase { returnField = "Inhalt", VGO = op };
                SQLFeature.SetWildcard(subjectPattern, ref lCase);
                lListe.Add(lCase);
            }

            //Kontaktdatum von
            if (dateNotizVon.Checked)
            {
                // CONVERT with style 112 renders LM as yyyymmdd, so only the date part is compared
                // and the start day is included.
                var lCase = new lCase
                {
                    returnField = "CONVERT(char(10),AbPersonalNotizen.LM,112)",
                    wert = dateNotizVon.Value,
                    VGO = ">=",
                    isSQLExpression = ts_evt.aktConnection.DatabaseType == TsDataBaseType.SqlServer
                };
                lListe.Add(lCase);
            }

            //Kontaktdatum bis
            if (dateNotizBis.Checked)
            {
                // The same date-only comparison as the lower bound, so every note on the end day
                // itself is included.
                var lCase = new lCase
                {
                    returnField = "CONVERT(char(10),AbPersonalNotizen.LM,112)",
                    wert = dateNotizBis.Value,
                    VGO = "<=",
                    isSQLExpression = ts_evt.aktConnection.DatabaseType == TsDataBaseType.SqlServer
                };
                lListe.Add(lCase);
            }

            //Kontakttyp
            if (cbo_Notiztyp.SelectedValue != null)
            {
                // SelectedValue must hold a boxed int. This cast runs before the try block, so a
                // different type throws to the caller.
                lListe.Add(new lCase
                {
                    returnField = "NotizTypID",
                    wert = (int)cbo_Notiztyp.SelectedValue,
                    VGO = "="
                });
            }

            //Serienbrief in den letzten 24 Std
            if (cbo_Serienbriefe.SelectedIndex > -1)
            {
                // This filter is tested with SelectedIndex > -1, unlike the null test used for the
                // other combo boxes.
                lListe.Add(new lCase()
                   {
                       returnField = "SBID",
                       wert = (int)cbo_Serienbriefe.SelectedValue,
                       VGO = "="
                   });
            }

            //Kontakt ist aus einer bestimmten Gruppe / Letzten 24 Std von einem best. Benutzer
            if (cbo_Benutzergruppe.SelectedValue != null)
            {
                // Replaces the whole prefix with a join of UserPw on the note's UM column, so the
                // PriGruppeID criterion can be resolved against the joined tables. The criteria
                // added earlier still apply.
                s = string.Format("PersH.PersNr in (SELECT DISTINCT {0}.PersNr FROM UserPw INNER JOIN {0} ON UserPw.UserID = {0}.UM WHERE ", "AbPersonalNotizen");
                lListe.Add(new lCase()
                    {
                        returnField = "PriGruppeID",
                        wert = (int)cbo_Benutzergruppe.SelectedValue,
                        VGO = "="
                    });
            }

            // Only the combining step is guarded; a failure here empties the whole note condition.
            try
            {
                s = s + SQLFeature.getSqlWhere(lListe.ToArray(), false) + ")";
            }
            catch (Exception exception)
            {
                s = string.Empty;
                m_messageService.ShowError(frmPersSuche_SR.QueryAdditionalDataFailed, exception);
            }
            return s;
        }

        /// <summary>
        /// ORs together the stored SQL of every ts_DataVerteiler chosen in grid_KombiSuche, each in
        /// parentheses. Example: entries "A" and "B" give "(A) OR (B)". The new-entry row, empty
        /// cells and empty SQL are skipped. RunSelection is called even with an empty string, after
        /// m_breakSearch has been set.
        /// </summary>
        [Localizable(false)]
        private void ExecKombiAbfrage()
        {
            var strWhere = string.Empty;
            foreach (DataGridViewRow row in grid_KombiSuche.Rows)
            {
                if (!row.IsNewRow && row.Cells[0].Value != null)
                {
                    var sql = ((ts_DataVerteiler)row.Cells[0].Value).SQL;
                    if (sql.Length > 0)
                    {
                        strWhere =
                            Framework.Tools.ts_String.Add(
                                strWhere,
                                string.Format("({0})", sql),
                                " OR ");
                    }
                }
            }
            if (strWhere.Length == 0)
            {
                //wenn kein I-Punkt gesetzt ist -> Gar nicht los suchen
                m_breakSearch = true;
            }
            RunSelection(strWhere);
        }

        /// <summary>
        /// Removes all selected rows from datasource - avoids to refill all data after displaying the person details view after doubleclick
        /// </summary>
        private void RemoveData()
        {
            // Except compares ts_DataPersonal items by their equality, and SetCount then refreshes
            // the status text and menu states for the smaller set.
            DataSource = m_dataSource.Except(dg.SelectedRows.Cast<ts_DataPersonal>()).ToArray();
            SetCount();
        }
        #endregion Neue Funktionen

        #region UserEingaben sichern, laden
        /// <summary>
        /// Recursively saves filter inputs into vtr under each control's name, together with its
        /// parent's name. The dispatch uses the exact runtime type name, so a control whose type
        /// name is not listed is not saved. Container types are searched through rather than saved.
        /// </summary>
        private void SaveControlValue(Control.ControlCollection col, ts_DataVerteiler vtr)
        {
            foreach (Control control in col)
            {
                switch (control.GetType().Name)
                {
                    case "TextBox":
                    case "ComboBox":
                    case "tsComboBox":
                    case "LookUpEdit":
                        vtr.getVerteilerFeld(control.Name).TextBoxValue = control.Text.Trim();
                        vtr.getVerteilerFeld(control.Name).ControlContainerName = control.Parent.Name;
                        break;
                    case "DataGridView":
                        if (control.Name == "grid_ZusatzinfoSuche")
                        {
                            // Uses the same row count as GetZusatzSqlString. Each saved row is
                            // stored under the grid name plus its index, such as
                            // grid_ZusatzinfoSuche0 and grid_ZusatzinfoSuche1.
                            var grdZSB = ((DataGridView)control).Rows.Count - 1;
                            if (grdZSB > 0)
                            {
                                for (var i = 0; i < grdZSB; i++)
                                {
                                    var row = grid_ZusatzinfoSuche.Rows[i];
                                    if (row.Cells[0].Value != null)
                                    {
                                        var vtf = vtr.getVerteilerFeld(control.Name + i);
                                        vtf.intValue1 = ((ts_DataPersZusatzTyp) row.Cells[0].Value).PersZDTypID;
                                        vtf.TextBoxValue = ((ts_DataPersZusatzTyp) row.Cells[0].Value).Bez;
                                        if (row.Cells[2].Value != null)
                                        {
                                            vtf.GridTextValue2 = row.Cells[2].Value.ToString();
                                        }
                                        vtf.CheckBoxValue = Convert.ToBoolean(row.Cells[1].Value);
                                        // The value goes into the field that matches the cell's
                                        // ValueType: intValue2 for int, DateTimeValue for
                                        // DateTime, and GridTextValue3 for anything else.
                                        // loadControlValue reads them back by the same rule.
                                        if (row.Cells[3].ValueType == typeof(int))
                                        {
                                            vtf.intValue2 = Convert.ToInt32(row.Cells[3].Value);
                                        }
                                        else if (row.Cells[3].ValueType == typeof(DateTime))
                                        {
                                            vtf.DateTimeValue = Convert.ToDateTime(row.Cells[3].Value);
                                        }
                                        else
                                        {
                                            vtf.GridTextValue3 = Convert.ToString(row.Cells[3].Value);
                                        }
                                        vtf.ControlContainerName = control.Parent.Name;
                                    }

                                }
                            }
                        }
                        break;
                    case "TabControl":
                    case "TabPage":
                    case "GroupBox":
                    case "Panel":
                    case "TableLayoutPanel":
                        SaveControlValue(control.Controls, vtr);
                        break;
                    case "CheckBox":
                        vtr.getVerteilerFeld(control.Name).CheckBoxValue = ((CheckBox)control).Checked;
                        vtr.getVerteilerFeld(control.Name).ControlContainerName = ((CheckBox) control).Parent.Name;
                        break;
                    case "DateTimePicker":
                        vtr.getVerteilerFeld(control.Name).CheckBoxValue = ((DateTimePicker)control).Checked;
                        vtr.getVerteilerFeld(control.Name).DateTimeValue = ((DateTimePicker)control).Value;
                        vtr.getVerteilerFeld(control.Name).ControlContainerName = ((DateTimePicker) control).Parent.Name;
                        break;
                }
            }
        }

        /// <summary>
        /// Mirrors SaveControlValue and restores the inputs from vtr by control name, again
        /// choosing the handling by exact runtime type name and recursing into containers.
        /// </summary>
        private void loadControlValue(Control.ControlCollection col, ts_DataVerteiler vtr)
        {
            foreach (Control control in col)
            {
                string cname = control.GetType().Name;
                switch (cname)
                {
                    case "TextBox":
                        control.Text = vtr.getVerteilerFeld(control.Name).TextBoxValue;
                        break;
                    case "ComboBox":
                        // A combo box item is matched by its ToString text against the saved text.
                        // No match, or an empty saved text, leaves SelectedIndex at -1 and clears
                        // the selection.
                        var index = -1;
                        if (vtr.getVerteilerFeld(control.Name).TextBoxValue.Length > 0)
                        {
                            foreach (object item in ((ComboBox)control).Items)
                            {
                                if (item.ToString() == vtr.getVerteilerFeld(control.Name).TextBoxValue)
                                {
                                    index = ((ComboBox)control).Items.IndexOf(item);
                                    break;
                                }
                            }
                        }
                        ((ComboBox)control).SelectedIndex = index;
                        break;
                    case "LookUpEdit":
                        var luc = (control) as LookUpEdit;
                        var val = vtr.getVerteilerFeld(control.Name).TextBoxValue;
                        // An empty saved value leaves the editor as it is. Otherwise the data
                        // source row whose display text matches the saved value becomes the
                        // EditValue.
                        if (string.IsNullOrEmpty(val)) break;
                        var rowHandle = luc.Properties.GetDataSourceRowByDisplayValue(val);
                        luc.EditValue = rowHandle;
                        break;
                    case "DataGridView":
                        if (control.Name == "grid_ZusatzinfoSuche")
                        {
                            var grd = (DataGridView)control;
                            // The grid is rebuilt from scratch, with one entry per index up to
                            // countVerteilerFeld. A saved type ID with no match in the type
                            // column's DataSource produces no row.
                            grd.Rows.Clear();
                            var grdZSB = vtr.countVerteilerFeld(control.Name);
                            if (grdZSB > 0)
                            {
                                for (var i = 0; i < grdZSB; i++)
                                {
                                    foreach (
                                        ts_DataPersZusatzTyp cell in
                                            (IEnumerable<ts_DataPersZusatzTyp>)((DataGridViewComboBoxColumn)grd.Columns[0]).DataSource)
                                    {
                                        if (cell.PersZDTypID == vtr.getVerteilerFeld(control.Name + i).intValue1)
                                        {
                                            // Cell 0 is set before cell 3's ValueType is checked,
                                            // because grid_ZusatzinfoSuche_CellValueChanged
                                            // derives that type from column 0. Cell 2 is written
                                            // afterwards so the saved operator overrides the AUTO
                                            // or EXISTS that the handler sets.
                                            index = grd.Rows.Add();
                                            DataGridViewRow row = grd.Rows[index];
                                            row.Cells[0].Value = cell;
                                            if (row.Cells[3].ValueType == typeof(int))
                                            {
                                                row.Cells[3].Value = vtr.getVerteilerFeld(control.Name + i).intValue2;
                                            }
                                            else if (row.Cells[3].ValueType == typeof(DateTime))
                                            {
                                                row.Cells[3].Value = vtr.getVerteilerFeld(control.Name + i).DateTimeValue;
                                            }
                                            else
                                            {
                                                row.Cells[3].Value = vtr.getVerteilerFeld(control.Name + i).GridTextValue3;
                                            }
                                            row.Cells[2].Value = vtr.getVerteilerFeld(control.Name + i).GridTextValue2;

                                            // A stored operator text "vorhanden" is translated to
                                            // EXISTS, the value that GetZusatzSqlString tests for.
                                            if (Equals(row.Cells[2].Value, "vorhanden"))
                                            {
                                                row.Cells[2].Value = "EXISTS";
                                            }

                                            row.Cells[1].Value = vtr.getVerteilerFeld(control.Name + i).CheckBoxValue;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case "TabControl":
                    case "TabPage":
                    case "GroupBox":
                    case "Panel":
                    case "TableLayoutPanel":
                        loadControlValue(control.Controls, vtr);
                        break;
                    case "CheckBox":
                        ((CheckBox)control).Checked = vtr.getVerteilerFeld(control.Name).CheckBoxValue;
                        break;
                    case "DateTimePicker":
                        ((DateTimePicker)control).Checked = vtr.getVerteilerFeld(control.Name).CheckBoxValue;
                        if (((DateTimePicker)control).Checked)
                        {
                            // A DateTimePicker rejects values outside MinDate..MaxDate, so a
                            // stored date outside that range is replaced by the current time. An
                            // unchecked picker keeps its current value.
                            if (vtr.getVerteilerFeld(control.Name).DateTimeValue >= ((DateTimePicker)control).MinDate
                                && vtr.getVerteilerFeld(control.Name).DateTimeValue <= ((DateTimePicker)control).MaxDate)
                                ((DateTimePicker)control).Value = vtr.getVerteilerFeld(control.Name).DateTimeValue;
                            else
                                ((DateTimePicker)control).Value = DateTime.Now;
                        }
                        break;
                }
            }
        }
        #endregion UserEingaben sichern, laden

        #region Event_Aktionen

        /// <summary>
        /// Resets the additional-data and note filters through their link label handlers, each of
        /// which runs a search. It then hands any last and first name to frmPersNeuSuche. If that
        /// dialog returns OK, the list shows only the new person and its details are opened.
        /// </summary>
        private void btn_neu_Click(object sender, EventArgs e)
        {
            linkLabel1_LinkClicked(sender, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
            linkLabel5_LinkClicked(sender, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
            linkLabel3_LinkClicked(sender, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));

            var neueSucheForm = new frmPersNeuSuche();
            if (txtNachname.Text.Length > 0)
            {
                neueSucheForm.Nachname = txtNachname.Text;
            }
            if (txtVorname.Text.Length > 0)
            {
                neueSucheForm.Vorname = txtVorname.Text;
            }
            if (neueSucheForm.ShowDialog() == DialogResult.OK)
            {
                DataSource = new[] { neueSucheForm.Person };
                OpenPersonDetails(neueSucheForm.Person);
            }
        }

        /// <summary>
        /// Overload for callers that hold an untyped object. A null argument passes through to the
        /// null check in the typed overload.
        /// </summary>
        private void OpenPersonDetails(object person)
        {
            OpenPersonDetails((ts_DataPersonal) person);
        }

        private void OpenPersonDetails(ts_DataPersonal person)
        {
            if (person == null)
            {
                return;
            }

            // The contact view service is resolved on every call, and the wait cursor lasts only
            // while the view is being opened.
            using (var w = new WaitCursor())
            {
                var contactViewService = Dependency.Resolve<IContactViewService>();
                contactViewService.OpenContactDetailsView(person);
            }
        }

        private void btn_ZusatzSuche_Click(object sender, EventArgs e)
        {
            RunSelection(GetSqlString());
        }

        /// <summary>
        /// Edits in columns other than 0 only refresh the editor. Choosing a type in column 0
        /// resets the operator, sets the value cell's type and tooltip, and converts the existing
        /// value. Example: switching to an integer type keeps "12" as 12, but "abc" fails to
        /// convert and is cleared. A type of None sets EXISTS, and any other type sets AUTO. If the
        /// type is cleared, the old operator stays while the value and its type are reset to null.
        /// </summary>
        private void grid_ZusatzinfoSuche_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 0)
            {
                grid_ZusatzinfoSuche.RefreshEdit();
                return;
            }
            object value = null;
            Type valueType = null;
            string toolTip = string.Empty;
            DataGridViewRow row = grid_ZusatzinfoSuche.Rows[e.RowIndex];
            string vgo = Convert.ToString(row.Cells[2].Value);
            var zSB = (ts_DataPersZusatzTyp)row.Cells[0].Value;
            if (zSB != null)
            {
                valueType = zSB.NetType;
                toolTip = zSB.Bemerkung;
                if (zSB.Typ == ts_DataPersZusatzTyp.ZusatzdatenTyp.None)
                {
                    vgo = "EXISTS";
                }
                else
                {
                    vgo = "AUTO";
                    value = row.Cells[3].Value;
                    if (value != null)
                    {
                        try
                        {
                            switch (zSB.Typ)
                            {
                                case ts_DataPersZusatzTyp.ZusatzdatenTyp.Integer:
                                    value = Convert.ToInt32(value);
                                    break;
                                case ts_DataPersZusatzTyp.ZusatzdatenTyp.Datetime:
                                    value = Convert.ToDateTime(value);
                                    break;

                            }
                        }
                        catch
                        {
                            value = null;
                        }
                    }
                }
            }
            row.Cells[2].Value = vgo;
            row.Cells[3].ValueType = valueType;
            row.Cells[3].Value = value;
            grid_ZusatzinfoSuche.Rows[e.RowIndex].Cells[0].ToolTipText = toolTip;
            grid_ZusatzinfoSuche.RefreshEdit();
        }

        /// <summary>
        /// Always reports on the value cell in column 3 and selects it, using a readable type name
        /// in the message. Setting Cancel keeps the grid from applying the invalid input.
        /// </summary>
        private void grid_ZusatzinfoSuche_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGridViewCell cell = grid_ZusatzinfoSuche.Rows[e.RowIndex].Cells[3];
            cell.Selected = true;
            Type valueType = cell.ValueType;
            string typeName;
            if (cell.ValueType == typeof (string))
            {
                typeName = frmPersSuche_SR.CellTypeString;
            }
            else if (valueType == typeof (DateTime))
            {
                typeName = frmPersSuche_SR.CellTypeData;
            }
            else if (valueType == typeof (int))
            {
                typeName = frmPersSuche_SR.CellTypeNumeric;
            }
            else
            {
                typeName = cell.ValueType.Name;
            }
            var message = string.Format(frmPersSuche_SR.QueryAdditionalDataInvalidDatatype_Message, typeName);
            m_messageService.ShowError(message);
            e.Cancel = true;
        }

        #region Kontakt Export

        /// <summary>
        /// Hands only the rows visible in the grid to the export dialog, and does nothing when none
        /// are visible.
        /// </summary>
        private void KontaktExport()
        {
            var rows = GetVisibleRows();
            if (rows.Count <= 0) return;
            using (var f = new frmKontaktExport())
            {
                // Nur Zusatzmerkmale in Auswahl aufnehmen, die eingestellt wurden.
                f.FiltereZusatzmerkmale = true; // Nur Zusatzmerkmale in Auswahl aufnehmen, die eingestellt wurden
                f.ExportData = rows.ToArray();
                f.ShowDialog();
            }
        }

        private List<ts_DataPersonal> GetVisibleRows()
        {
            return dg.VisibleRows.Cast<ts_DataPersonal>().ToList();
        }

        #endregion
        #endregion Event_Aktionen

        #region neue LinkLables Such-Funktion
        /// <summary>
        /// Stores the control that opened the menu in its Tag so mnuSQLOperator_Click knows which
        /// link label to update. When the menu is shown at a point with no source control, the Tag
        /// set by ShowSQLOperator stays.
        /// </summary>
        private void cMnuSQL_Opening(object sender, CancelEventArgs e)
        {
            if (((ContextMenuStrip)sender).SourceControl != null)
            {
                cMnuSQL.Tag = ((ContextMenuStrip)sender).SourceControl;
            }
        }

        /// <summary>
        /// The clicked item's Tag holds the operator. "like" is the default and is shown without a
        /// suffix, while any other operator is appended to the label after "...". Example: label
        /// "Ort" with item text "X" becomes "Ort...X", a later choice replaces the part after
        /// "...", and "like" cuts it back to "Ort". A "..." at index 0 counts as absent. The Tag
        /// copied to the label is what the SqlWhere helpers read as the operator.
        /// </summary>
        [Localizable(false)]
        private void mnuSQLOperator_Click(object sender, EventArgs e)
        {
            var ts = (ToolStripMenuItem)sender;
            var ll = (LinkLabel)ts.GetCurrentParent().Tag;
            var i = ll.Text.IndexOf("...");
            if (i > 0)
            {
                if (ts.Tag.ToString() == "like")
                {
                    ll.Text = ll.Text.Substring(0, i);
                }
                else
                {
                    ll.Text = ll.Text.Substring(0, i) + "..." + ts.Text;
                }
            }
            else
            {
                if (ts.Tag.ToString() != "like")
                {
                    ll.Text = ll.Text + "..." + ts.Text;
                }
            }
            ll.Tag = ts.Tag;
            RunSelection(GetSqlString());
        }
        #endregion neue LinkLables Such-Funktion

        #region LinkLabel_Event

        /// <summary>
        /// Adds up the Location of the control and each parent until the parent's name equals the
        /// form's name. The result is a point in form client coordinates, ready for PointToScreen.
        /// </summary>
        void getPosition(Control ctr, ref Point pt)
        {
            if ((ctr.FindForm().Name != ctr.Parent.Name) && ctr.Parent != null)
            {
                getPosition(ctr.Parent, ref pt);
            }
            pt.X += ctr.Location.X;
            pt.Y += ctr.Location.Y;
        }

        private void ShowSQLOperator(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var pt = new Point();
            getPosition((Control)sender, ref pt);
            // Opens the menu 20 pixels below the top of the link label.
            pt.Y += 20;

            // Both ShowSQLOperator variants share cMnuSQL and differ only in the caption of item
            // 1: "starts with" here and "contains" in ShowSQLOperator2.
            cMnuSQL.Items[1].Text = frmPersSuche_SR.StartsWith_Caption;

            cMnuSQL.Tag = sender;
            cMnuSQL.Show(PointToScreen(pt));
        }

        private void ShowSQLOperator2(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var pt = new Point();
            getPosition((Control)sender, ref pt);
            pt.Y += 20;

            cMnuSQL.Items[1].Text = frmPersSuche_SR.Contains_Caption;

            cMnuSQL.Tag = sender;
            cMnuSQL.Show(PointToScreen(pt));
        }

        /// <summary>
        /// Resets the additional-data filter by dropping the grid's columns and building it again,
        /// then searches.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            grid_ZusatzinfoSuche.Columns.Clear();
            InitZusatzSuche();
            RunSelection(GetSqlString());
        }

        /// <summary>
        /// Resets every filter: notes, the text fields in groupBox3, both grids, the custom filter
        /// controls and the quick search text. m_breakSearch is set before the final search, and
        /// linkLabel5_LinkClicked has already run one search of its own.
        /// </summary>
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linkLabel5_LinkClicked(sender, e);
            initTextfelder(groupBox3.Controls);
            grid_ZusatzinfoSuche.Columns.Clear();
            InitZusatzSuche();
            grid_KombiSuche.Columns.Clear();
            InitKombinationssuche();
            m_breakSearch = true;

            // Reset custom controls
            m_personFilterControls.ForEach(n => n.ResetFilter());

            ts_txt_Suchen.Focus();
            ts_txt_Suchen.Text = string.Empty;
            RunSelection(GetSqlString());
        }

        /// <summary>
        /// Resets only the note filter group and searches again.
        /// </summary>
        private void linkLabel5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            initTextfelder(gbSearchNote.Controls);
            RunSelection(GetSqlString());
        }

        private void dateNotizVon_ValueChanged(object sender, EventArgs e)
        {
            // The end picker's Checked state is saved first and restored afterwards, because
            // assigning Value to a DateTimePicker can tick its check box.
            var bis = dateNotizBis.Checked;
            // Keeps the end date no earlier than the start date. Example: a start of the 10th with
            // an end of the 5th moves the end to the 10th. m_breakSearch is raised only while the
            // end date is being moved.
            if (dateNotizVon.Value > dateNotizBis.Value)
            {
                m_breakSearch = true;
                dateNotizBis.Value = dateNotizVon.Value;
                m_breakSearch = false;
            }

            dateNotizBis.Checked = bis;
            RunSelection(GetSqlString());
        }

        #endregion LinkLabel_Event
    }
}
