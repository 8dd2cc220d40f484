/*
 * Event handlers for the person search view. Changes to search fields keep date ranges ordered and
 * keep some filters mutually exclusive, then rerun the search by passing GetSqlString() to
 * RunSelection. Saved combination queries are ts_DataVerteiler objects held in the first cell of
 * grid_KombiSuche rows. They can be created, renamed, overwritten, deleted, loaded back into three
 * groups of search controls, run on their own, or linked to a letter template for a serial letter.
 * Result-list handlers open person details, set context-menu captions from the selection, set the
 * result limit maxData, and start Outlook export, mail merge or mailing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common.Logging;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Core;
using Jalbeno.Core.Documents;
using Jalbeno.Core.Events;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Mailing;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Kontakt;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Form = System.Windows.Forms.Form;
using MessageBox = System.Windows.Forms.MessageBox;
using Jalbeno.Kontakt.Kom;
using Jalbeno.Kontakt.Services;

namespace Jalbeno.Kontakt.Forms
{
    public partial class frmPersSuche : ViewBase
    {
        #region Suchfelder
        

        private void dateNotizBis_ValueChanged(object sender, EventArgs e)
        {
            // The lower bound's Checked state is saved here and restored afterwards, so pulling
            // its Value down does not change whether that bound takes part in the search.
            bool b = dateNotizVon.Checked;
            // A later "to" date pulls the "from" date down. For example, with from = 10 March and
            // to changed to 5 March, from becomes 5 March. m_breakSearch is true only while that
            // nested assignment runs and is false again before this handler's own search.
            if (dateNotizVon.Value > dateNotizBis.Value)
            {
                m_breakSearch = true;
                dateNotizVon.Value = dateNotizBis.Value;
                m_breakSearch = false;
            }
            dateNotizVon.Checked = b;
            RunSelection(GetSqlString());   
        }
        private void cbo_Serienbriefe_TextUpdate(object sender, EventArgs e)
        {
            // Typing free text cancels any selected serial letter, so an edited name never stays
            // paired with the previous item's value.
            cbo_Serienbriefe.SelectedValue = -1;
        }

        private void cbo_Serienbriefe_DropDownClosed(object sender, EventArgs e)
        {
            // Choosing a real serial letter (value above -1) clears the note-type filter. The two
            // filters are kept exclusive; cbo_Notiztyp_DropDownClosed applies the reverse rule.
            if (cbo_Serienbriefe.SelectedValue != null && (int)cbo_Serienbriefe.SelectedValue > -1)
            {
                cbo_Notiztyp.SelectedValue = -1;
            }
        }
        private void cbo_Notiztyp_TextUpdate(object sender, EventArgs e)
        {
            cbo_Notiztyp.SelectedValue = -1;
        }

        private void cbo_Notiztyp_DropDownClosed(object sender, EventArgs e)
        {
            // Only note types whose display text does not start with "S-" clear the serial-letter
            // choice. Types starting with "S-" can stay combined with a selected serial letter.
            if (cbo_Notiztyp.SelectedValue != null && cbo_Notiztyp.SelectedItem.ToString().Substring(0, 2) != "S-")
            {
                cbo_Serienbriefe.SelectedValue = -1;
            }
        }
        private void txtBetreff_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown fires before the pressed character reaches Text. The search therefore starts
            // on Enter, or on any key once the box already holds three characters, which means
            // from the fourth typed character onward.
            if (e.KeyData == Keys.Return || txtBetreff.Text.Length >= 3)
            {
                RunSelection(GetSqlString());
            }
        }
        private void cbo_Benutzergruppe_DropDownClosed(object sender, EventArgs e)
        {
            // A chosen user group and the "own contacts" box exclude each other.
            // cb_eigKontakte_CheckedChanged clears the group in the opposite direction. Neither
            // handler runs a search.
            if (cb_eigKontakte.Checked)
            {
                cb_eigKontakte.Checked = false;
            }
        }

        private void lbl_Benutzergruppe_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click sets the group to the current user's primary group, if one is set. It
            // then applies the same exclusivity as choosing that group from the list.
            if (DataClasses.Global.ts_evt.Security.User.PrimaerGruppeID != null)
            {
                cbo_Benutzergruppe.SelectedValue = DataClasses.Global.ts_evt.Security.User.PrimaerGruppeID;
            }
            cbo_Benutzergruppe_DropDownClosed(sender, new EventArgs());
        }
        private void dateKontaktvon_ValueChanged(object sender , EventArgs e)
    {
        // Mirror of the notes handler for contact dates. Here the "from" date is the one changed,
        // so an earlier "to" date is pushed up to it, and the "to" box keeps its Checked state.
        bool b = dateKontaktbis.Checked;
        if (dateKontaktvon.Value > dateKontaktbis.Value)
        {
            m_breakSearch = true;
            dateKontaktbis.Value = dateKontaktvon.Value;
            m_breakSearch = false;
        }
        dateKontaktbis.Checked = b;
        RunSelection(GetSqlString());   
    }
        private void dateKontaktbis_ValueChanged(object sender , EventArgs e)
        {
            // Same rule when the "to" date changes: a "from" date after it is pulled down to
            // match.
            bool b = dateKontaktvon.Checked;
            if (dateKontaktvon.Value > dateKontaktbis.Value)
            {
                m_breakSearch = true;
                dateKontaktvon.Value = dateKontaktbis.Value;
                m_breakSearch = false;
            }
            dateKontaktvon.Checked = b;
            RunSelection(GetSqlString());   
        }

        private void cb_eigKontakte_CheckedChanged(object sender, EventArgs e)
        {
            // Only checking the box clears the group. Unchecking leaves the group empty, and this
            // handler runs no search.
            if (cb_eigKontakte.Checked)
            {
                cbo_Benutzergruppe.SelectedIndex = -1;              
            }
        }

        private void cb_eigPersH_CheckedChanged(object sender, EventArgs e)
        {
            RunSelection(GetSqlString());
        }
        #endregion
        #region Serienbriefe

        private void diesenSerienbriefLoeschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The confirmation handler is attached only around this Delete call, so the prompt
            // belongs to deletions started from this menu item. Afterwards the combo is reloaded
            // so that it reflects the stored letters.
            if (cbo_Serienbriefe.SelectedValue != null && cbo_Serienbriefe.SelectedIndex > -1)
            {

                ((ts_DataSerienbrief) cbo_Serienbriefe.SelectedItem).beforeDataDelete +=
                    Serienbrief_beforeDataDelete;
                ((ts_DataSerienbrief) cbo_Serienbriefe.SelectedItem).Delete();
                ((ts_DataSerienbrief) cbo_Serienbriefe.SelectedItem).beforeDataDelete -=
                    Serienbrief_beforeDataDelete;
                InitCboSerienbrief();
            }
        }

        private void Serienbrief_beforeDataDelete(object sender, DataClasses.Global.EventArgsDataObject e)
        {

            MessageServiceResult messageServiceResult = m_messageService.AskYesNoQuestion(
                 e.Meldungstext,
                 frmPersSuche_SR.DeleteSerialLetterConfirmation_Message);
            // Only an explicit Yes lets the delete go ahead; every other answer sets Cancel.
            switch (messageServiceResult)
            {
                case MessageServiceResult.Yes:
                    e.Cancel = false;
                    break;
                default:
                    e.Cancel = true;
                    break;
            }
        }

        #endregion
        #region KombinationsSuche
        private void grid_ZusatzinfoSuche_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                DataGridView dg = (DataGridView)sender;
                // The grid's uncommitted new row cannot be removed, so Delete acts only on
                // existing rows.
                if (dg.CurrentRow.IsNewRow == false)
                {
                    dg.Rows.RemoveAt(dg.CurrentRow.Index);
                }
            }
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The columns are cleared before InitKombinationssuche is called. Every handler here
            // that changes the set of saved queries follows this same sequence.
            this.grid_KombiSuche.Columns.Clear();
            InitKombinationssuche();
            m_breakSearch = true;
            RunSelection(GetSqlString());
        }


        private void btn_aktAbfsp_Click(object sender, EventArgs e)
        {
            string strmsg;
            string name = string.Empty;

            ts_DataVerteiler_C vr = new ts_DataVerteiler_C(DataClasses.Global.ts_evt.aktConnection);
            // The longest name the prompt accepts comes from the length of the VerteilerName
            // field.
            int maxLenght = vr.GetNew().GetMaxFieldLenght("VerteilerName");

            InputBox ib = new InputBox(string.Empty,
                                       string.Format(frmPersSuche_SR.EnterQueryName_Message, maxLenght),
                                       frmPersSuche_SR.EnterQueryName_Caption, maxLenght);
            ib.ShowDialog();
            if (ib.DialogResult == DialogResult.OK)
            {
                name = ib.TextValue;
            }
            // A cancelled or empty prompt leaves name empty, so nothing is saved.
            if (name.Length > 0)
            {
                // Existing names are counted by prefix, and a non-zero count is appended. For
                // example, entering "Kunden" when "Kunden" and "Kunden_1" exist gives count 2, so
                // the query is saved as "Kunden_2". Any other name that starts with "Kunden" also
                // adds to the count.
                var vtRows = vr.Count(c => c.Verteilername.StartsWith(name));
                ts_DataVerteiler v = new ts_DataVerteiler_C(DataClasses.Global.ts_evt.aktConnection)
                                                          .GetNew();
                if (vtRows > 0)
                {
                    name = name + "_" + vtRows;
                }
                v.Verteilername = name;
                v.SQL = GetSqlString();
                // The first save stores the name and the SQL built from the current controls.
                // After the field values are reset and the three control groups are written in,
                // the object is saved a second time. A failure at either save shows the message
                // and returns before the grid is rebuilt.
                if (!v.Save(out strmsg))
                {
                    m_messageService.ShowError(strmsg);
                    return;
                }
                v.ResetVerteilerFelder();
                SaveControlValue(gbSearchZusatz.Controls, v);
                SaveControlValue(this.groupBox3.Controls, v);
                SaveControlValue(this.gbSearchNote.Controls, v);
                if (!v.Save(out strmsg))
                {
                    m_messageService.ShowError(strmsg);
                    return;
                }
                this.grid_KombiSuche.Columns.Clear();
                InitKombinationssuche();
            }
        }

        private void btn_AbfrAus_Click(object sender, EventArgs e)
        {
            ExecKombiAbfrage();
        }

        private void cb_spEigene_CheckedChanged(object sender, EventArgs e)
        {
            this.grid_KombiSuche.Columns.Clear();
            InitKombinationssuche();
        }
        #endregion
        [Localizable(false)]
         void frmPersSuche_HelpRequested(object sender, HelpEventArgs hlpevent)
         {
             // The help page is chosen by the form's Name, as "<Name>.htm" inside jalbeno.chm.
             Help.ShowHelp(null, "jalbeno.chm", Name + ".htm");
         }
        private void grid_KombiSuche_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Removing query rows from the grid reruns the combined query, so the results follow
            // the remaining rows.
            ExecKombiAbfrage();   
        }

        private void bezeichnungDieserAbfrageÄndernToolStripMenuItem_Click(object sender , EventArgs e)
        {
            // Every context-menu action below reads the saved query from cell 0 of the current row
            // and does nothing when that cell is empty.
            if (grid_KombiSuche.CurrentRow.Cells[0].Value != null)
            {
                ts_DataVerteiler v = (ts_DataVerteiler)grid_KombiSuche.CurrentRow.Cells[0].Value;
                int maxLenght = v.GetMaxFieldLenght("VerteilerName");
                InputBox ib = new InputBox(v.Verteilername,
                                           string.Format(frmPersSuche_SR.EditQueryName_Message, maxLenght),
                                           frmPersSuche_SR.EditQueryName_Caption, maxLenght);
                ib.ShowDialog();
                if (ib.DialogResult == DialogResult.OK)
                {
                    // Empty text or a cancelled dialog keeps the old name. Once it is assigned,
                    // the object keeps the new name even when Save fails, and the grid is
                    // refreshed either way.
                    if (ib.TextValue.Length > 0)
                    {
                        v.Verteilername = ib.TextValue;
                        string strMsg;
                        if (!v.Save(out strMsg))
                        {
                            m_messageService.ShowError(strMsg);
                        }
                        this.grid_KombiSuche.Refresh();
                    }
                }


            }
        }

        private void dieseAbfrageEndgültigLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (grid_KombiSuche.CurrentRow.Cells[0].Value != null)
            {
                ts_DataVerteiler v = (ts_DataVerteiler)grid_KombiSuche.CurrentRow.Cells[0].Value;
                MessageServiceResult messageServiceResult =
                            m_messageService.AskYesNoQuestion(
                                string.Format(frmPersSuche_SR.DeleteQueryConfirmation_Message, v.Verteilername));
                if (messageServiceResult == MessageServiceResult.Yes)
                {
                    // After a confirmed delete, the grid is rebuilt so the removed query no longer
                    // shows.
                    v.Delete();
                    grid_KombiSuche.Columns.Clear();
                    InitKombinationssuche();
                }
            }
        }

        private void geänderteAbfrageSpeichernToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (grid_KombiSuche.CurrentRow.Cells[0].Value != null)
            {
                ts_DataVerteiler v = (ts_DataVerteiler)grid_KombiSuche.CurrentRow.Cells[0].Value;

                MessageServiceResult messageServiceResult =
                    m_messageService.AskYesNoQuestion(
                        string.Format(frmPersSuche_SR.SaveChangesToQuery_Message, v.Verteilername));
                if (messageServiceResult == MessageServiceResult.Yes)
                {
                    // Overwrites the stored query in the same order used when it was created:
                    // first the SQL, then the reset, then the values of the three control groups.
                    v.SQL = GetSqlString();
                    v.ResetVerteilerFelder();
                    SaveControlValue(gbSearchZusatz.Controls, v);
                    SaveControlValue(this.groupBox3.Controls, v);
                    SaveControlValue(this.gbSearchNote.Controls, v);
                    string strMsg;
                    if (!v.Save(out strMsg))
                    {
                        m_messageService.ShowError(strMsg);
                    }
                }
            }
        }

        private void selektierteAbfrageZurBearbeitungLadenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (grid_KombiSuche.CurrentRow.Cells[0].Value != null)
            {
                ts_DataVerteiler v = (ts_DataVerteiler)grid_KombiSuche.CurrentRow.Cells[0].Value;
                // Writes the stored values back into the same three control groups that
                // SaveControlValue reads from. It does not start a search.
                loadControlValue(gbSearchZusatz.Controls, v);
                loadControlValue(this.groupBox3.Controls, v);
                loadControlValue(this.gbSearchNote.Controls, v);
            }
        }

        private void ausführenDiesenVerteilerSeperatJetztAbfragenToolStripMenuItem_Click(object sender , EventArgs e)
        {
            if (this.grid_KombiSuche.CurrentRow.Cells[0].Value != null)
            {
                ts_DataVerteiler v = (ts_DataVerteiler) this.grid_KombiSuche.CurrentRow.Cells[0].Value;
                // Runs the SQL stored with the query, not the SQL built from the current search
                // controls.
                RunSelection(v.SQL);
            }
        }

        #region Properties
        
        public override Image IconImage
        {
            get { return ImageResources.PersonsSearch; }
        }
        #endregion

        protected override void ProcessShortCutDown(ShortCutEventArgs e)
        {
            // F5 reruns the current search and marks the shortcut as handled.
            if (e.KeyCode == Keys.F5)
            {
                RunSelection(GetSqlString());
                e.Handled = true;
            }
        }

        public ts_DataPersonal[] DataSource
        {
            get
            {
                return m_dataSource.ToArray();
            }
            set
            {
                // The array is wrapped in a SortableBindingList that is bound to the grid, and a
                // null value unbinds it. The getter returns a new array built from that list.
                m_dataSource = value == null ? null : new SortableBindingList<ts_DataPersonal>(value);
                dg.DataSource = m_dataSource;
            }
        }
        #region Methods

        private void cMnuKombiSuche_Opening(object sender, CancelEventArgs e)
        {
            btn_AbfrAus.Focus();
            // The template combo's handlers save the query whenever they fire. They are detached
            // while the item is set from code, so preselecting a template does not write to the
            // query. They are reattached only in the branch where a query is selected.
            toolStripComboBox1.SelectedIndexChanged -= toolStripComboBox1_SelectedIndexChanged;
            toolStripComboBox1.TextChanged -= toolStripComboBox1_TextChanged;
            toolStripComboBox1.SelectedItem = null;
            if (grid_KombiSuche.CurrentRow != null && grid_KombiSuche.CurrentRow.Cells[0].Value != null)
            {
                cMnuKombiSuche.Enabled = true;
                ts_DataVerteiler v = (ts_DataVerteiler)grid_KombiSuche.CurrentRow.Cells[0].Value;
                mItemSBrieferstellen.Enabled = false;
                // The template stored in the query (VorlagenID) is looked up among the combo
                // items. The serial-letter item is enabled only when a match is found.
                foreach (ts_DataTemplate template in toolStripComboBox1.Items)
                {
                    if (template.VorlagenId == v.VorlagenID)
                    {
                        toolStripComboBox1.SelectedItem = template;
                        mItemSBrieferstellen.Enabled = true;
                    }
                }
                toolStripComboBox1.SelectedIndexChanged += toolStripComboBox1_SelectedIndexChanged;
                toolStripComboBox1.TextChanged += toolStripComboBox1_TextChanged;
            }
            else
            {
                cMnuKombiSuche.Enabled = false;
            }

            Application.DoEvents();
        }

        private void toolStripComboBox1_TextChanged(object sender, EventArgs e)
        {
            if (grid_KombiSuche.CurrentRow.Cells[0].Value != null)
            {
                ts_DataVerteiler v = (ts_DataVerteiler)grid_KombiSuche.CurrentRow.Cells[0].Value;
                // Clearing the combo text removes the template link (VorlagenID 0) and saves the
                // query at once.
                if (toolStripComboBox1.Text.Length == 0)
                {
                    mItemSBrieferstellen.Enabled = false;
                    v.VorlagenID = 0;
                    string strMsg;
                    if (!v.Save(out strMsg))
                    {
                        m_messageService.ShowError(strMsg);
                    }
                }
            }
        }

        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (grid_KombiSuche.CurrentRow.Cells[0].Value != null)
            {
                ts_DataVerteiler v = (ts_DataVerteiler)grid_KombiSuche.CurrentRow.Cells[0].Value;
                // Each selection change is saved immediately. A template stores its VorlagenId,
                // and no selection stores 0.
                if (toolStripComboBox1.SelectedItem != null)
                {
                    mItemSBrieferstellen.Enabled = true;
                    v.VorlagenID = ((ts_DataTemplate)toolStripComboBox1.SelectedItem).VorlagenId;
                }
                else
                {
                    mItemSBrieferstellen.Enabled = false;
                    v.VorlagenID = 0;
                }
                string strMsg;
                if (!v.Save(out strMsg))
                {
                    m_messageService.ShowError(strMsg);
                }
            }
        }

        private void mItemSBrieferstellen_Click(object sender, EventArgs e)
        {
            // The query is run first, so the rows visible afterwards are its recipients and are
            // passed to Mailing.
            ausführenDiesenVerteilerSeperatJetztAbfragenToolStripMenuItem_Click(sender , e);
            Mailing mailing = new Mailing(GetVisibleRows().ToArray(), new MailConnection());
            string templatePath = string.Empty;
            mailing.Body = string.Empty;
            mailing.Subject = InputBox.ShowInputBox(string.Empty, frmPersSuche_SR.EnterLetterSubject_Message,
                                                    frmPersSuche_SR.EnterLetterSubject_Caption);
            // When a query is selected but has no template, the handler returns without a message.
            // When no query is selected, templatePath stays empty and the File.Exists check below
            // shows the error.
            if (grid_KombiSuche.CurrentRow.Cells[0].Value != null)
            {
                if (toolStripComboBox1.SelectedItem != null)
                {
                    templatePath = ((ts_DataTemplate)toolStripComboBox1.SelectedItem).GetDokPath();
                }
                else
                {
                    return;
                }
            }
            if (System.IO.File.Exists(templatePath) == false)
            {
                m_messageService.ShowError(frmPersSuche_SR.NoLetterSelected);
                return;
            }
            // The letter is built in this order: open a Word document from the template, switch to
            // letter mode, create the temporary RTF, fill it with data, and merge.
            mailing.Word.AddNewDocument(templatePath);
            mailing.Letter = true;
            mailing.MakeTempRTF();
            mailing.Data2Rtf();
            mailing.LetterVerbinden(true);
            MessageServiceResult messageServiceResult =
                m_messageService.AskYesNoQuestion(
                    string.Format(frmPersSuche_SR.SendSerialLetterConfirmation_Message));
            if (messageServiceResult == MessageServiceResult.Yes)
            {
                // On confirmation the subject is copied into the body before sending. The result
                // shows the count of defective addresses and the count of entries in the returned
                // error list.
                mailing.Body = mailing.Subject;
                int defectAddressCount;
                int errorCount;
                int emailOpenedCount;

                ArrayList errorList = mailing.Send(out emailOpenedCount, out errorCount, out defectAddressCount);
                InitCboSerienbrief();
                m_messageService.ShowInformation(
                    string.Format(frmPersSuche_SR.SendSerialLetterResult_Message,
                                  defectAddressCount,
                                  errorList.Count));
            }
            // Word is activated whether or not the letters were sent.
            mailing.Word.Activate();
        }

        private void pToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenPersonDetails(CurrentPerson);   
        }

        public override bool CloseView(bool force)
        {
            // The mail form, if one is open, is closed and disposed. Settings are then saved
            // between two status messages before the base class closes the view.
            if (m_mailForm != null)
            {
                m_mailForm.Close();
                m_mailForm.Dispose();
            }

            // Statusmeldung
            EventHelper.PublishNotifyStatusTextChange(frmPersSuche_SR.SavingSettings_Message);
            // Settings speichern                
            SaveOption();
            EventHelper.PublishNotifyStatusTextChange(frmPersSuche_SR.Ready_Message);
            return base.CloseView(force);
        }

        private void exportierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            KontaktExport();
        }

        private void mailingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Mailing();
        }

        private void filterEntfernenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            linkLabel2_LinkClicked(sender, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
        }

        private void umlauteIgnorierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunSelection(GetSqlString());
        }

        private void inaktiveAnzeigenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunSelection(GetSqlString());
        }

        private void nichtFreigegebeneAnzeigenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunSelection(GetSqlString());
        }

        private void selektierteZeilenEntfernenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveData();
        }

        private void toolStripComboBox2_TextUpdate(object sender, EventArgs e)
        {
            string text = toolStripComboBox2.Text;
            if (text == frmPersSuche_SR.All)
            {
                // "All" sets the limit to 50000. Empty or non-numeric text falls back to 1000,
                // while any other integer is used as typed. For example, "250" gives 250 and "abc"
                // gives 1000.
                maxData = 50000;
                return;
            }
            if (text == string.Empty || int.TryParse(text, out maxData) == false)
            {
                maxData = 1000;
            }
        }
        #endregion
        
        private void toolStripComboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            toolStripComboBox2_TextUpdate(sender, e);   
        }

        private void ts_DetailOeffnen_Click(object sender, EventArgs e)
        {
            OpenPersonDetails(CurrentPerson);
        }

        private void ts_txt_Suchen_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_dataSource == null)
            {
                return;
            }
            // Enter opens the details only when there is exactly one result. Down opens that
            // single result, or moves focus into the grid when there are several. Without a data
            // source, keys are ignored.
            if (e.KeyData == Keys.Return && m_dataSource.Count == 1)
            {
                OpenPersonDetails(CurrentPerson);

            }
            else if (e.KeyData == Keys.Down)
            {
                if (m_dataSource.Count == 1)
                {
                    OpenPersonDetails(CurrentPerson);
                    return;
                }
                if (m_dataSource.Count > 1)
                {
                    dg.Select();
                    dg.Focus();
                }
            }
        }

        private void cMnuMail_Click(object sender, EventArgs e)
        {
            ShowMailFormOrAddEmails();
        }

        private void cMnuLetter_Click(object sender, EventArgs e)
        {
            GetWordDok();
        }

        private void cMnuErgebnisliste_Opening(object sender, CancelEventArgs e)
        {
            if (CurrentPerson == null)
            {
                return;
            }
            var letterReceiverArr = string.Format("{0} {1}", CurrentPerson.Anrede, CurrentPerson.Nachname);
            int numberOfSelectedRows = dg.SelectedRows.Count;
            // With several rows selected, the menu offers single letters. With one row, it
            // requires a primary address whose text is longer than 10 characters, so a
            // 10-character address disables the entry.
            if (numberOfSelectedRows > 1)
            {
                cMnuLetter.Text = frmPersSuche_SR.SingleLetter_Caption;
                cMnuLetter.Enabled = true;
            }
            else
            {
                if (CurrentPerson.PrimaerAdresse == null || CurrentPerson.PrimaerAdresse.GetAdresse.Length <= 10)
                {
                    cMnuLetter.Text = frmPersSuche_SR.InvalidReceiverAddress_Caption;
                    cMnuLetter.Enabled = false;
                }
                else
                {
                    cMnuLetter.Text = string.Format(frmPersSuche_SR.LetterTo_Caption, letterReceiverArr);
                    cMnuLetter.Enabled = true;
                }
               
            }
          
            if (numberOfSelectedRows > 0)
            {
                // The mail entry counts only selected entries with a non-empty Mail and is
                // disabled when that count is 0. With no selection it shows 0 and is disabled.
                int receiverWithMailCount =
                    dg.SelectedRows.Count(
                        @var => !string.IsNullOrEmpty(((ts_DataPersonal) @var).Mail));

                cMnuMail.Text = string.Format(frmPersSuche_SR.AddEmail_Caption, receiverWithMailCount);
                cMnuMail.Enabled = (receiverWithMailCount > 0);
                return;
            }
            cMnuMail.Text = string.Format(frmPersSuche_SR.AddEmail_Caption, 0);
            cMnuMail.Enabled = false;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first, so each start produces exactly one search.
            timer1.Stop();
            RunSelection(GetSqlString());
           
        }

        private void outlookToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var personen = GetVisibleRows();
                // An empty result list exports nothing. Export errors are logged and shown to the
                // user, not rethrown.
                if (personen.Count <= 0) { return; }

            try
            {
                var p2o = new Personal2Outlook(personen.ToArray());
                p2o.Execute();
            } catch (Exception ex) {
                m_log.Error(m => m(frmPersSuche_SR.ExportToOulookFailed_Message), ex);
                m_messageService.ShowError(frmPersSuche_SR.ExportToOulookFailed_Message, ex);
            }
            
        }

        private void cbo_Land_ProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            // A country typed in by the user is added to the list under its typed name, and the
            // event is marked handled, so the editor accepts it.
            m_countries.Add(new cn<string, string>(e.DisplayValue.ToString(), e.DisplayValue.ToString()));
            e.Handled = true;
        }

        private void tsmiCreateMailMergeDoc_Click(object sender, EventArgs e)
        {
            string templateFileName = m_mailMergeService.GetTemplatePath();
            // An empty path means no template was chosen, and nothing happens. Otherwise the merge
            // runs inside the callback given to SaveDocument, using the file name that the service
            // supplies.
            if (templateFileName == string.Empty)
            {
                return;
            }
            IDocumentOutputService service =
                Core.InversionOfControl.Dependency.Resolve<IDocumentOutputService>();

            service.SaveDocument(ts_FileTools.FileFormat.Word, string.Empty,
                                 Properties.Resources.TemplateDocumentName, name =>
                                                                            m_mailMergeService.MailMerge(
                                                                                GetVisibleRows(), templateFileName,
                                                                                name));

        }


        private void tsmiMailingNew_Click(object sender, EventArgs e)
        {
            // Sends to distinct receivers from the visible rows. No contact service or grouping is
            // passed, unlike the variant that uses all addresses.
            IList<IMailingReceiver> receivers = GetMailingReceiversDistinct(GetVisibleRows());
            OperationResult result =
                MailReceiverSelector.SendMail(m_settingsService, null, receivers, m_mailingSettingsInfo,
                                              m_mailParameterSettingsInfo);
            if (!result.Success)
            {
                m_messageService.ShowError(result.Message);
            }
        }
        private void tsmiMailingNewToAllAddresses_Click(object sender, EventArgs e)
        {
            // Receivers come from every address of each visible person and are grouped by person,
            // with the person's full name as the group header.
            IList<IMailingReceiver> receivers = GetMailingReceiversWithAllAddresses(GetVisibleRows());
            var result =
                MailReceiverSelector.SendMail(m_settingsService, m_contactService , receivers, m_mailingSettingsInfo,
                                              m_mailParameterSettingsInfo, GroupingFunction, GroupingHeaderFunction);
            if (!result.Success)
            {
                m_messageService.ShowError(result.Message);
            }
        }
        private object GroupingFunction(IMailingReceiver mailingReceiver)
        {
            // The receivers must be GroupedByPersonMailingReceiver instances; any other type
            // throws InvalidCastException here and in GroupingHeaderFunction.
            var gr =
                (GroupedByPersonMailingReceiver) mailingReceiver;
            return gr.GroupedByPerson;
        }
        private string GroupingHeaderFunction(IMailingReceiver mailingReceiver)
        {
            var gr =
                (GroupedByPersonMailingReceiver)mailingReceiver;
            return gr.GroupedByPerson.Fullname;
        }
        [NotNull]
        private static IList<IMailingReceiver> GetMailingReceiversWithAllAddresses(IEnumerable<ts_DataPersonal> dataSource)
        {
            // Each person's receivers for all addresses are concatenated in person order into one
            // list. ToList never returns null, which matches the NotNull annotation.
            return dataSource.SelectMany(p => p.GetMailingReceiversForAllAddresses(MailingDeliveryType.All)).ToList();
        }
    }
}
