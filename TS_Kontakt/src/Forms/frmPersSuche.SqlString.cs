/*
 * Builds the person search of this form: the search controls are turned into one SQL WHERE clause,
 * which RunSelection passes with the custom filter controls' conditions to the person loader, and
 * the sorted result becomes the grid's data source. Each SqlWhere step takes the clause built so
 * far plus a connector and returns it either unchanged or extended with its own bracketed part, so
 * the steps can be chained in any order. The load handler wires up images, combo boxes, columns
 * and saved options, and SaveOption writes the same settings back under the form's Name. The
 * remaining helpers read and write communication entries of a person and hand selected persons to
 * the mail form, a template dialog or the mailing command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.ComponentModel;
using C1.Win.C1FlexGrid;

using System.Drawing;

using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.DataClasses.Global;

using Jalbeno.Framework.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Forms.Mailing;
using CheckBox = System.Windows.Forms.CheckBox;
using Jalbeno.DataClasses;
using Jalbeno.Framework.Logging;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;

using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Core.Interfaces;
using Jalbeno.Export;
using Jalbeno.Kontakt.Properties;
using Jalbeno.DataClasses.Kontakt;
using Jalbeno.Dispo.Forms;
using System.Runtime.CompilerServices;
using System.Data;


namespace Jalbeno.Kontakt.Forms
{
    public partial class frmPersSuche:ViewBase
    {

        #region Not moved to refractored partial class

        private void SetKomValue(ts_DataPersonal data, ts_DataKomTyp komType, object value)
        {
            // The entry of the requested communication type is matched by PersKTypID, so at most
            // the first entry of that type is changed.
            ts_DataKom dataKom = data.ComEntries.FirstOrDefault(n => n.PersKTypID == komType.PersKTypID);
            // The value must be a string or null; any other type makes this cast throw.
            var strValue = (string)value;
            if(dataKom == null)
            {
                // With no entry of this type yet, an empty value creates nothing, so clearing a
                // field that was never filled adds no empty record.
                if(string.IsNullOrEmpty(strValue))
                {
                    return;
                }
                // A new entry is linked both ways, to its type and to the person, and added to the
                // person's collection so it is stored with the person.
                dataKom = new ts_DataKom_C(ts_evt.aktConnection, -99).GetNew();
                dataKom.PersKTyp = komType;
                dataKom.Person = data;
                data.ComEntries.Add(dataKom);
            }
            // An existing entry is overwritten even with an empty string; it is not removed.
            dataKom.Eintrag = strValue;
        }

        private object GetKomValue(ts_DataPersonal data, ts_DataKomTyp komType)
        {
            // Same lookup as SetKomValue; a missing entry reads as an empty string rather than
            // null, so callers never see null.
            ts_DataKom dataKom = data.ComEntries.FirstOrDefault(n => n.PersKTypID == komType.PersKTypID);
            if(dataKom == null)
            {
                return string.Empty;
            }
            return dataKom.Eintrag;
        }

        private void InitPFunktion()
        {
            // Suggestions come from the function values returned by GetPFunktion; SuggestAppend
            // both lists matches and completes the typed text inline.
            txtPFunktion.AutoCompleteCustomSource.AddRange(ts_DataPersonal_C.GetPFunktion());
            txtPFunktion.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            txtPFunktion.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        private void InitOption()
        {
            // Each option is stored per user under the form's Name and the control's Name, the
            // same keys SaveOption writes.
            nichtFreigegebeneAnzeigenToolStripMenuItem.Checked = ts_DataSetting_C.GetUserSetting<bool>(Name, nichtFreigegebeneAnzeigenToolStripMenuItem.Name);
            inaktiveAnzeigenToolStripMenuItem.Checked = ts_DataSetting_C.GetUserSetting<bool>(Name, inaktiveAnzeigenToolStripMenuItem.Name);
            umlauteIgnorierenToolStripMenuItem.Checked = ts_DataSetting_C.GetUserSetting<bool>(Name, umlauteIgnorierenToolStripMenuItem.Name);
            toolStripComboBox2.Text = ts_DataSetting_C.GetUserSetting<string>(Name, toolStripComboBox2.Name, string.Empty);
            // Without saved column settings the grid's current layout is read back, so the loop
            // below leaves the columns as they are.
            List<ColumnsSettings> columnSettings = ts_DataSetting_C.GetUserSetting<List<ColumnsSettings>>(Name, "ColumnSettings", null);

            if(columnSettings == null)
            {
                columnSettings = GetColumnSettings();
            }

            // ToDictionary throws if two saved entries share a name; columns that have no saved
            // entry keep their current visibility and width.
            var dict = columnSettings.ToDictionary(n => n.Name);
            ColumnsSettings settings;
            foreach(IGridColumn col in dg.Columns)
            {
                if(dict.TryGetValue(col.Name, out settings))
                {
                    // Only visibility and width are applied here; the saved DisplayIndex is not
                    // used in this method.
                    col.Visible = settings.IsVisible;
                    col.Width = settings.Width;
                }
            }
        }

        private void SaveOption()
        {
            ts_DataSetting_C.SetUserSetting(Name, nichtFreigegebeneAnzeigenToolStripMenuItem.Name, nichtFreigegebeneAnzeigenToolStripMenuItem.Checked);
            ts_DataSetting_C.SetUserSetting(Name, inaktiveAnzeigenToolStripMenuItem.Name, inaktiveAnzeigenToolStripMenuItem.Checked);
            ts_DataSetting_C.SetUserSetting(Name, umlauteIgnorierenToolStripMenuItem.Name, umlauteIgnorierenToolStripMenuItem.Checked);
            ts_DataSetting_C.SetUserSetting(Name, toolStripComboBox2.Name, toolStripComboBox2.Text);
            // The simple-view flag is saved here but read back in frmSuchePers_Load, not in
            // InitOption.
            ts_DataSetting_C.SetUserSetting(Name, EinfacheAnsichtMenuItem.Name, EinfacheAnsichtMenuItem.Checked);

            List<ColumnsSettings> returnValue = GetColumnSettings();
            ts_DataSetting_C.SetUserSetting(Name, "ColumnSettings", returnValue.ToArray());
        }

        private List<ColumnsSettings> GetColumnSettings()
        {
            // DisplayIndex is the position in the grid's column collection, counting from 0, so a
            // grid with columns A, B, C saves indexes 0, 1 and 2.
            var returnValue = new List<ColumnsSettings>(dg.Columns.Count);
            int index = 0;
            foreach(Column column in dg.Grid.Cols)
            {
                returnValue.Add(new ColumnsSettings
                {
                    Name = column.Name,
                    DisplayIndex = index,
                    IsVisible = column.Visible,
                    Width = column.Width,
                });
                index++;
            }
            return returnValue;
        }

        private void frmSuchePers_Load(object sender, EventArgs e)
        {
            // The tab control must have at least three pages and the context menu at least nine
            // items, because they are addressed by fixed index.
            tabPersSuche.TabPages[0].BackColor = BackColor;
            tabPersSuche.TabPages[1].BackColor = BackColor;
            tabPersSuche.TabPages[2].BackColor = BackColor;
            cMnuKombiSuche.Items[0].Image = ImageResources.Delete;
            cMnuKombiSuche.Items[2].Image = ImageResources.Edit;
            cMnuKombiSuche.Items[3].Image = ImageResources.Save;
            cMnuKombiSuche.Items[4].Image = ImageResources.Addresslist;
            cMnuKombiSuche.Items[6].Image = ImageResources.Run;
            cMnuKombiSuche.Items[8].Image = ImageResources.Word;
            // Opening details stays disabled until it is enabled elsewhere.
            ts_DetailOeffnen.Enabled = false;
            ts_DetailOeffnen.Image = ImageResources.PersonsRegister;
            ts_NeuerKontakt.Image = ImageResources.AddSoloist;
            // The simple-view flag is restored before initSuchForm, which lays out the form
            // according to it.
            EinfacheAnsichtMenuItem.Checked = ts_DataSetting_C.GetUserSetting(Name, EinfacheAnsichtMenuItem.Name, false);

            initSuchForm(sender, e);

            InitCboLand();
            InitCboPersKat();
            InitCboNotiztyp();
            InitCboSerienbrief();
            InitCboBGroup();
            InitKombinationssuche();
            InitZusatzSuche();
            // InitOption must run after InitColumns, because it applies saved visibility and width
            // to the columns that already exist in dg.Columns.
            InitColumns();
            InitOption();
            InitPFunktion();
            InitMenue();
            // A search group is disabled only when the user's right on its data is Invisible; any
            // other right keeps it usable.
            gbSearchZusatz.Enabled = (ts_DataPersZusatz_C.GetPermission() != SQLRight.Invisible);
            gbSearchNote.Enabled = (ts_DataPersNotiz_C.GetPermission() != SQLRight.Invisible);
            gbSearchKombi.Enabled = (ts_DataVerteilerFeld_C.GetPermission() != SQLRight.Invisible);
        }

       

        private void initSuchForm(object sender, EventArgs e)
        {
            // With simple view checked the tab control is shown and the top row is given 225
            // pixels; otherwise the link label handler runs with a blank link and the top row
            // collapses to 0.
            tabPersSuche.Visible = EinfacheAnsichtMenuItem.Checked;
            if(EinfacheAnsichtMenuItem.Checked)
            {
                tableLayoutPanel1.RowStyles[0].Height = 225;
                return;
            }

            linkLabel2_LinkClicked(sender, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
            tableLayoutPanel1.RowStyles[0].Height = 0;
        }

        private void Standard_TextChange(object sender, EventArgs e)
        {
            // Stopping and starting again restarts the countdown on every change, so the timer
            // fires only once typing has paused for 400 ms.
            timer1.Stop();
            timer1.Interval = 400;
            timer1.Start();
        }

        private void TextboxKeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyData == Keys.Return)
            {
                // Enter runs the search at once with the full clause from GetSqlString, without
                // waiting for the timer.
                RunSelection(GetSqlString());
            }
        }

        private void FormKeyDown(object sender, KeyEventArgs e)
        {
            switch(e.KeyData)
            {
                case Keys.Escape:
                    // Escape passes the form's whole control collection to initTextfelder; Down
                    // moves the focus into the result grid.
                    initTextfelder(Controls);
                    break;
                case Keys.Down:
                    dg.Focus();
                    break;
            }
        }

        
        [CanBeNull]
        private ts_DataPersonal CurrentPerson
        {
            get
            {
                // Null when the grid has no current row or its current item is not a
                // ts_DataPersonal.
                return dg.Current as ts_DataPersonal;
            }
        }

        private void ShowMailFormOrAddEmails()
        {
            // Only selected persons with a non-empty Mail value are taken over.
            var personWithEmailAdress =  dg.SelectedRows.Cast<ts_DataPersonal>()
                                            .Where(n => !string.IsNullOrEmpty(n.Mail));
           
            // The list grows across calls: persons from earlier selections stay in it, and Union
            // drops duplicates, so selecting the same person twice adds them once.
            m_cacheDataSource = m_cacheDataSource.Union(personWithEmailAdress).Distinct().ToList();
            
            // A closed form is disposed, so a new one is created when the old one is gone;
            // otherwise the open form is reused and gets the updated list.
            if(m_mailForm == null || m_mailForm.IsDisposed)
            {
                m_mailForm = new frmMailView
                {
                    Body = Resources.SalutationLadyGentleman,
                    LogMail = true,
                    TopMost = true,
                };
                m_mailForm.Show();
            }
            // The whole accumulated list is assigned on every call, not just the persons added
            // now.
            m_mailForm.DataSource = m_cacheDataSource;
            m_mailForm.Focus();
        }

        private void GetWordDok()
        {
            using(new WaitCursor())
            {
                // Nothing is shown without a current person or without a primary address, because
                // the dialog needs both.
                if(CurrentPerson == null)
                {
                    return;
                }
                if(CurrentPerson.PrimaerAdresse == null)
                {
                    return;
                }

                var vorlagenAuswahl = new frmVorlagenAuswahl(CurrentPerson.PrimaerAdresse, CurrentPerson);
                // ShowDialog blocks inside the using block, so the wait cursor is released only
                // after the dialog closes.
                vorlagenAuswahl.ShowDialog();
            }
        }

        private void Mailing()
        {
            // The command receives this form, an array of the rows visible in the grid and the
            // grid itself, all looked up by these keys.
            var param = new Dictionary<string, object>
            {
                {"suchformular",this},
                {"datap", GetVisibleRows().ToArray()},
                {"grid", dg},
            };
            m_commandService.ExecuteCommand("jalbeno.contact.showmailingview", param);
        }
        
        #endregion Not moved to refractored partial class

        #region Sql string


        [Localizable(false)]
        private string GetSqlString()
        {
            // Each step adds its own part joined with AND, so for a last name "Meier" and a Berlin
            // filter the result reads like "<Land part> AND (<Ort part>) AND (<Standard part>)";
            // steps whose fields are empty leave the text unchanged, and with no filled field the
            // result stays empty.
            string sql = string.Empty;
            sql = SqlWhereEigeneKontakte(sql, "AND");
            sql = SqlWhereZusatzDaten(sql, "AND");
            sql = SqlWhereLand(sql, "AND");
            sql = SqlWhereOrt(sql, "AND");
            sql = SqlWhereKom(sql, "AND");
            sql = SqlWherePlz(sql, "AND");
            sql = SqlWhereStandard(sql, "AND");
            sql = SqlWhereKontaktNotizen(sql, "AND");
            // SqlWhereKontakt is only called once some condition exists.
            if(sql.Length > 0)
            {
                sql = SqlWhereKontakt(sql, "AND");
            }

            return sql;
        }

        private void RunSelection(string sql)
        {
            // A pending break request skips exactly one search: the grid is cleared and the flag
            // reset, so the next call searches normally.
            if(m_breakSearch)
            {
                DataSource = null;
                m_breakSearch = false;
                return;
            }
            using(new WaitCursor())
            {
                // PreLoad is set on every search; Where and Top are added below only when there is
                // a condition.
                var personFilter = new PersonFilter
                {
                    PreLoad = true,
                };
                bool hasCondition = false;
                // Every filter control adds its own conditions to the same filter object; a single
                // control with a condition is enough to count as a search.
                foreach(IPersonFilterControl customControls in m_personFilterControls)
                {
                    customControls.AddFilterConditions(personFilter);
                    if(customControls.HasCondition)
                    {
                        hasCondition = true;
                    }
                }
                // With neither SQL text nor a control condition, no Where or Top is set and the
                // filter is narrowed to PersId -1 instead of listing persons without a condition.
                if(string.IsNullOrEmpty(sql) == false || hasCondition)
                {
                    personFilter.Where = sql;
                    personFilter.Top = maxData;
                }
                else
                {
                    personFilter.PersId = -1;
                }

                // The two menu options decide whether inactive persons and persons without
                // permission are included.
                personFilter.ActiveInactiveFilter = inaktiveAnzeigenToolStripMenuItem.Checked ? FilterActiveInactivePersons.AllPersons : FilterActiveInactivePersons.ActivePersons;
                personFilter.ShowPersonsWithNoPermission = nichtFreigegebeneAnzeigenToolStripMenuItem.Checked;


                var data = new ts_DataPersonal_C(ts_evt.aktConnection, personFilter);
                // The result is sorted by Suchname and copied to an array before it becomes the
                // data source, and the count is then updated from it.
                DataSource = data.OrderBy(n => n.Suchname).ToArray();
                SetCount();
            }
        }



        [Localizable(false)]
        private string SqlWhereMaxSuche(string sql, string verknuepfung)
        {
            if(string.IsNullOrEmpty(verknuepfung))
            {
                verknuepfung = "OR";
            }
            string sqlString;
            // The quick-search box is split on space, comma, pipe and slash, so "Meier, Anna"
            // yields "Meier", "" and "Anna", one condition per piece.
            bool hatSqlString = ts_txt_Suchen.Text.Length > 0;
            if(hatSqlString)
            {
                char[] trenner = " ,|/".ToCharArray();
                string[] suchstrings = ts_txt_Suchen.Text.Trim().Split(trenner);


                //falls LIKE kommt Platzhalter dazu
                if("LIKE".ToUpper() == "LIKE")
                {
                    // Each term is wrapped in asterisks, so "Anna" becomes "*Anna*" before
                    // SetWildcard turns it into the stored pattern.
                    for(int i = 0; i < suchstrings.Length; i++)
                    {
                        suchstrings[i] = "*" + suchstrings[i] + "*";
                    }
                }

                // lCase is a value type (it is also used as lCase?), so the array already holds
                // default entries that are filled in place, and SetWildcard gets them by ref so
                // its changes stay in the array.
                var sqlInhalt = new lCase[suchstrings.Length];

                // The first term is matched against Nachname and, as alternatives, Suchname,
                // Vorname and the civil name and civil first name stored in AbPersP.
                sqlInhalt[0].DataClass = Jalbeno.DataClasses.Global.DataClass.ts_DataPersonal;
                sqlInhalt[0].returnField = "Nachname" + Sortierung();
                sqlInhalt[0].DBTableName = "PersH";
                sqlInhalt[0].VGO = "LIKE";
                SQLFeature.SetWildcard(suchstrings[0], ref sqlInhalt[0]);

                sqlInhalt[0].orCase = new lCase[4];
                sqlInhalt[0].orCase[0].DataClass = Jalbeno.DataClasses.Global.DataClass.ts_DataPersonal;
                sqlInhalt[0].orCase[0].returnField = "Suchname" + Sortierung();
                sqlInhalt[0].orCase[0].DBTableName = "PersH";
                sqlInhalt[0].orCase[0].VGO = "LIKE";
                SQLFeature.SetWildcard(suchstrings[0], ref sqlInhalt[0].orCase[0]);
                sqlInhalt[0].orCase[1].DataClass = Jalbeno.DataClasses.Global.DataClass.ts_DataPersonal;
                sqlInhalt[0].orCase[1].returnField = "Vorname" + Sortierung();
                sqlInhalt[0].orCase[1].DBTableName = "PersH";
                sqlInhalt[0].orCase[1].VGO = "LIKE";
                SQLFeature.SetWildcard(suchstrings[0], ref sqlInhalt[0].orCase[1]);
                sqlInhalt[0].orCase[2].DataClass = Jalbeno.DataClasses.Global.DataClass.ts_DataPersonal;
                sqlInhalt[0].orCase[2].returnField = "civilName" + Sortierung();
                sqlInhalt[0].orCase[2].DBTableName = "AbPersP";
                sqlInhalt[0].orCase[2].VGO = "LIKE";
                // For AbPersP the match runs as a subselect that links PersH.PersNr to
                // AbPersP.PNr.
                sqlInhalt[0].orCase[2].SubSelectInField = "PersH.PersNr";
                sqlInhalt[0].orCase[2].SubSelectQueryField = "AbPersP.PNr";
                SQLFeature.SetWildcard(suchstrings[0], ref sqlInhalt[0].orCase[2]);
                sqlInhalt[0].orCase[3].DataClass = Jalbeno.DataClasses.Global.DataClass.ts_DataPersonal;
                sqlInhalt[0].orCase[3].returnField = "CivilFirstName" + Sortierung();
                sqlInhalt[0].orCase[3].DBTableName = "AbPersP";
                sqlInhalt[0].orCase[3].VGO = "LIKE";
                sqlInhalt[0].orCase[3].SubSelectInField = "PersH.PersNr";
                sqlInhalt[0].orCase[3].SubSelectQueryField = "AbPersP.PNr";
                SQLFeature.SetWildcard(suchstrings[0], ref sqlInhalt[0].orCase[3]);

                if(sqlInhalt.Length > 1)
                {
                    // Every further term is matched against Nachname, Vorname and the two civil
                    // names, but not against Suchname, so only the first term checks Suchname.
                    for(int i = 1; i < sqlInhalt.Length; i++)
                    {
                        sqlInhalt[i].DataClass = Jalbeno.DataClasses.Global.DataClass.ts_DataPersonal;
                        sqlInhalt[i].returnField = "Nachname" + Sortierung();
                        sqlInhalt[i].DBTableName = "PersH";
                        sqlInhalt[i].VGO = "LIKE";

                        sqlInhalt[i].orCase = new lCase[3];
                        sqlInhalt[i].orCase[0].DataClass = Jalbeno.DataClasses.Global.DataClass.ts_DataPersonal;
                        sqlInhalt[i].orCase[0].returnField = "Vorname" + Sortierung();
                        sqlInhalt[i].orCase[0].DBTableName = "PersH";
                        sqlInhalt[i].orCase[0].VGO = "LIKE";
                        sqlInhalt[i].orCase[1].DataClass = Jalbeno.DataClasses.Global.DataClass.ts_DataPersonal;
                        sqlInhalt[i].orCase[1].returnField = "civilName" + Sortierung();
                        sqlInhalt[i].orCase[1].DBTableName = "AbPersP";
                        sqlInhalt[i].orCase[1].VGO = "LIKE";
                        sqlInhalt[i].orCase[1].SubSelectInField = "PersH.PersNr";
                        sqlInhalt[i].orCase[1].SubSelectQueryField = "AbPersP.PNr";

                        sqlInhalt[i].orCase[2].DataClass = Jalbeno.DataClasses.Global.DataClass.ts_DataPersonal;
                        sqlInhalt[i].orCase[2].returnField = "CivilFirstName" + Sortierung();
                        sqlInhalt[i].orCase[2].DBTableName = "AbPersP";
                        sqlInhalt[i].orCase[2].VGO = "LIKE";
                        sqlInhalt[i].orCase[2].SubSelectInField = "PersH.PersNr";
                        sqlInhalt[i].orCase[2].SubSelectQueryField = "AbPersP.PNr";

                        SQLFeature.SetWildcard(suchstrings[i], ref sqlInhalt[i].orCase[0]);
                        SQLFeature.SetWildcard(suchstrings[i], ref sqlInhalt[i].orCase[1]);
                        SQLFeature.SetWildcard(suchstrings[i], ref sqlInhalt[i].orCase[2]);
                        SQLFeature.SetWildcard(suchstrings[i],ref sqlInhalt[i]);
                    }
                }
                // All terms go into one getSqlWhere call, each term with its own alternatives.
                sqlString = SQLFeature.getSqlWhere(sqlInhalt, false);
            }
            else
            {
                return sql;
            }
            // Merge rule shared by the SqlWhere methods: if both parts have text the result is
            // "previous connector (new)", for example "A AND (B)"; if one is empty, the other is
            // returned as it is.
            if(sqlString.Length > 0 && sql.Length > 0)
            {
                sqlString = string.Format("{0} {1} ({2})", sql, verknuepfung, sqlString);
            }
            else
            {
                sqlString += sql;
            }
            return sqlString;
        }

        [Localizable(false)]
        private string SqlWhereKontakt(string sql, string verknuepfung)
        {
            string sqlString = string.Empty;

            if(string.IsNullOrEmpty(verknuepfung))
            {
                verknuepfung = "OR";
            }
            if(sqlString.Length > 0 && sql.Length > 0)
            {
                sqlString = string.Format("{0} {1} ({2})", sql, verknuepfung, sqlString);
            }
            else
            {
                sqlString += sql;
            }
            sql = sqlString;
            sqlString = string.Empty;

            if(sqlString.Length > 0 && sql.Length > 0)
            {
                sqlString = string.Format("{0} {1} ({2})", sql, verknuepfung, sqlString);
            }
            else
            {
                sqlString += sql;
            }
            return sqlString;
        }

        [Localizable(false)]
        private string SqlWhereStandard(string sql, string verknuepfung)
        {
            if(string.IsNullOrEmpty(verknuepfung))
            {
                verknuepfung = "OR";
            }
            string sqlString;
            // The detailed fields take precedence: as soon as any of them is filled or checked,
            // the quick-search box is ignored, and it is used only when all of them are empty.
            bool hatSqlString = txtNachname.Text.Length > 0 ||
                                txtVorname.Text.Length > 0 ||
                                txtPFunktion.Text.Length > 0 ||
                                cbo_PersKat.SelectedValue != null ||
                                cb_eigPersH.Checked ||
                                dateKontaktvon.Checked ||
                                dateKontaktbis.Checked;
            if(hatSqlString)
            {
                sqlString = SQLFeature.getSqlWhere(GetlCases(), true);
            }
            else
            {
                sqlString = SqlWhereMaxSuche(string.Empty, "AND");
            }
            if(sqlString.Length > 0 && sql.Length > 0)
            {
                sqlString = string.Format("{0} {1} ({2})", sql, verknuepfung, sqlString);

            }
            else
            {
                sqlString += sql;
            }
            return sqlString;
        }

        private lCase[] GetlCases()
        {
            // GetlCase gives null for controls that yield no condition; the nulls are kept in the
            // list until the filter at the end drops them.
            var returnValue = new List<lCase?>
                                  {
                                      SQLFeature.GetlCase(cbo_PersKat, "PersKatNr", "=",
                                                          DataClass.ts_DataPersonal, "PersH")
                                  };
            // The comparison operator comes from the link label's Tag, so that Tag must be set; a
            // null Tag makes ToString throw.
            lCase? l = SQLFeature.GetlCase(txtNachname, "Nachname" + Sortierung(), llblNachname.Tag.ToString(), DataClass.ts_DataPersonal);
            if(l != null)
            {
                var temp = l.Value;
                // The civil name from AbPersP, matched through a subselect on PersH.PersNr =
                // AbPersP.PNr, is added as an OR alternative to the last name.
                lCase? l2 = SQLFeature.GetlCase(txtNachname, "civilName" + Sortierung(), llblNachname.Tag.ToString(), DataClass.ts_DataPersonal, "AbPersP", "PersH.PersNr", "AbPersP.PNr");
                if(l2 != null)
                {
                    // temp is a copy of the nullable's value, so the alternative is set on the
                    // copy and the copy is what gets added.
                    temp.orCase = new[] { l2.Value };
                }
                returnValue.Add(temp);
            }
            l = SQLFeature.GetlCase(txtVorname, "Vorname" + Sortierung(), llbalVorname.Tag.ToString(), DataClass.ts_DataPersonal);
            if(l != null)
            {
                var temp = l.Value;
                lCase? l2 = SQLFeature.GetlCase(txtVorname, "CivilFirstName" + Sortierung(), llbalVorname.Tag.ToString(), DataClass.ts_DataPersonal, "AbPersP", "PersH.PersNr", "AbPersP.PNr");
                if(l2 != null)
                {
                    temp.orCase = new[] { l2.Value };
                }
                returnValue.Add(temp);
            }

            // The contact date range compares PersH.LM: the from date with >= and the to date with
            // <=, so both ends are included.
            returnValue.Add(SQLFeature.GetlCase(dateKontaktvon, "PersH.LM", ">=",
                                                DataClass.ts_DataPersonal));
            returnValue.Add(SQLFeature.GetlCase(dateKontaktbis, "PersH.LM", "<=",
                                                DataClass.ts_DataPersonal));
            l = SQLFeature.GetlCase(txtPFunktion, "PFunktion" + Sortierung(), "LIKE", DataClass.ts_DataPersonal);
            if(l != null)
            {
                var temp = l.Value;
                // The function also matches a person's agency link in PersAgentur, but only rows
                // marked as contact person, through the extra condition appended to the subselect.
                lCase? l2 = SQLFeature.GetlCase(txtPFunktion, "Funktion" + Sortierung(), "LIKE", DataClass.ts_DataPersonal, "PersAgentur", "PersH.PersNr", "PersAgentur.ChildPersNr");
                if(l2 != null)
                {
                    lCase value = l2.Value;
                    value.AdditionalWhereCondition = " AND PersAgentur.Ansprechpartner = 1";
                    temp.orCase = new[] { value };
                }
                returnValue.Add(temp);
            }
            // The array comes out in reverse order of creation, function first and category last,
            // with the empty conditions removed.
            returnValue.Reverse();
            return returnValue.Where(c => c.HasValue).Select(c => c.Value).ToArray();
        }

        [Localizable(false)]
        private string SqlWhereZusatzDaten(string sql, string verknuepfung)
        {
            string sqlString = string.Empty;

            // The search grid counts one row more than its entries, so at least two rows are
            // needed before any additional-data condition is built.
            bool hatTaetigkeiten = grid_ZusatzinfoSuche.Rows.Count - 1 > 0;
            if(hatTaetigkeiten)
            {
                sqlString = GetZusatzSqlString();
            }
            if(sqlString.Length > 0 && sql.Length > 0)
            {
                sqlString = sql + " " + verknuepfung + " (" + sqlString + ")";
            }
            else
            {
                sqlString += sql;
            }
            return sqlString;
        }


        [Localizable(false)]
        private string SqlWhereKontaktNotizen(string sql, string verknuepfung)
        {
            string sqlString = string.Empty;
            // Any filled note field, date or selected list value makes the note condition be
            // built; with none of them the clause passes through unchanged.
            bool hatSqlString = txtBetreff.Text.Length > 0 ||
                                dateNotizVon.Checked ||
                                dateNotizBis.Checked ||
                                cbo_Notiztyp.SelectedValue != null ||
                                cb_eigKontakte.Checked ||
                                cbo_Serienbriefe.SelectedValue != null ||
                                cbo_Benutzergruppe.SelectedValue != null;
            if(hatSqlString)
            {
                sqlString = GetKontaktNotizSqlString();
            }
            if(sqlString.Length > 0 && sql.Length > 0)
            {
                sqlString = sql + " " + verknuepfung + " (" + sqlString + ")";
            }
            else
            {
                sqlString += sql;
            }
            return sqlString;
        }

        [Localizable(false)]
        private string SqlWhereEigeneKontakte(string sql, string verknuepfung)
        {
            string newSql = string.Empty;
            if(string.IsNullOrEmpty(verknuepfung))
            {
                verknuepfung = "OR";
            }
            // Own contacts are those whose PersH.UM equals the ID of the logged-in user.
            if(cb_eigPersH.Checked)
            {
                var l = new lCase
                            {
                                DataClass = DataClass.ts_DataPersonal,
                                returnField = "UM",
                                DBTableName = "PersH",
                                wert = ts_evt.Security.User.UserID,
                                VGO = "=",
                            };
                newSql = l.GetSqlWhere(true);
            }
            if(newSql.Length > 0 && sql.Length > 0)
            {
                newSql = sql + " " + verknuepfung + " (" + newSql + ")";
            }
            else
            {
                newSql += sql;
            }
            return newSql;
        }

        [Localizable(false)]
        private string SqlWhereKom(string sql, string verknuepfung)
        {
            string sqlString = "";

            if(string.IsNullOrEmpty(verknuepfung))
            {
                verknuepfung = "OR";
            }
            // An empty phone/fax/mail box returns the clause at once; otherwise the value is
            // searched in ABPersKom through a subselect on PersH.PersNr = ABPersKom.PersNr, with
            // the operator taken from the label's Tag.
            bool hatSqlString = txtTelFaxMail.Text.Length > 0;
            if(hatSqlString)
            {
                sqlString = string.Format("(({0}))", SQLFeature.getlCaseArrayListSubSelect(txtTelFaxMail, "Wert" + Sortierung(), lblTelFaxMail.Tag.ToString(), DataClass.ts_DataPersonal, "ABPersKom", "PersH.PersNr", "ABPersKom.PersNr"));
            }
            else
            {
                return sql;
            }
            if(sqlString.Length > 0 && sql.Length > 0)
            {
                sqlString = string.Format("{0} {1} ({2})", sql, verknuepfung, sqlString);
            }
            else
            {
                sqlString += sql;
            }
            return sqlString;
        }
        #endregion Sql string
    }
}
