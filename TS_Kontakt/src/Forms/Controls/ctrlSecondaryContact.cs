/*
 * Shows the relations of one contact as a tree in a C1FlexGrid and lets the user edit, open, add
 * and delete them. Assigning Person runs SetPers, which adapts menu texts and visibility to the
 * contact's address type and then calls LoadData; LoadData clears the rows and fills them through
 * two AgenturReku passes, first the child relations (recursively) and then the direct parent
 * relations. Each relation row keeps its ts_DataPersAgentur in UserData, and each non-empty
 * communication entry below it keeps its ts_DataKom. The event handlers decide what to do from
 * that UserData type. The add and delete paths save through the data objects, reload the person's
 * relation lists and rebuild the grid with LoadData.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Kontakt.Forms;
using Jalbeno.Core;
using C1.Win.C1FlexGrid;
using Jalbeno.Framework.Extensions;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.Framework.Forms;
using ResourcesResources=Jalbeno.Kontakt.Properties.Resources;
using Jalbeno.Framework.Forms.Extensions;

namespace Jalbeno.Kontakt.Forms.Controls
{
    public partial class ctrlSecondaryContact : UserControl, Jalbeno.DataClasses.IPersonControl
    {
        // Spalten im Kontakte-Grid
        private const int colTree     = 0;
        /// <summary>
        /// The values must match the order of the Cols.Add() calls in InitSecondaryContactGrid,
        /// which appends columns 0 to 5 in this order. colImage is the last column, which
        /// fgKontake_Click detects as Cols.Count - 1.
        /// </summary>
        private const int colType     = 1;
        private const int colName     = 2;
        private const int colNameCom  = 3;
        private const int colNote     = 4;
        private const int colImage    = 5;

        /// <summary>
        /// The contact being shown. When it is null, LoadData does nothing and SetPers leaves only
        /// the header row.
        /// </summary>
        private Jalbeno.DataClasses.Personal.ts_DataPersonal m_person;

        /// <summary>
        /// Toolbar copies of the context-menu items, cloned in the constructor and placed in the
        /// btnNew and btnOpen drop-downs. SetPers and SetMenueEnableState keep their Text, Visible
        /// and Enabled in step with the originals. They stay null in design mode because the
        /// constructor returns early.
        /// </summary>
        private readonly ToolStripMenuItem cmdAddCustomerToolbar;
        private readonly ToolStripMenuItem cmdAddCompanyToolbar;
        private readonly ToolStripMenuItem cmdAddPartnerToolbar;
        private readonly ToolStripMenuItem cmdAddStageToolbar;
        private readonly ToolStripMenuItem cmdOpenInCurrentWindowToolbar;
        private readonly ToolStripMenuItem cmdOpenInNewWindowToolbar;
        private readonly ToolStripMenuItem cmdOpenDetailsToolbar;
        
        /// <summary>
        /// Resolved at the end of the constructor, so they are also null in design mode.
        /// </summary>
        private readonly IMessageService m_messageService;
        private readonly IContactViewService m_contactViewService;

        public ctrlSecondaryContact()
        {            
            // The Clone calls below need the designer items, so this must run first.
            InitializeComponent();

            // Designer crasht sonst
            if (DesignUtilities.InDesignMode)
                return;

            // C1.Win
            fgKontake.SetJalbenoStyle();

            // Setzen des Icons auf dem ToolStripButton
            this.btnNew.Image = ImageResources.Add;

            // Laden der Buttons für den Toolbar.
            cmdAddCustomerToolbar = cmdAddCustomer.Clone();
            // Each Add entry therefore exists twice, once in cMnuZuordnung and once as a copy in
            // btnNew's drop-down.
            cmdAddCompanyToolbar = cmdAddCompany.Clone();
            cmdAddPartnerToolbar = cmdAddPartner.Clone();
            cmdAddStageToolbar = cmdAddStage.Clone();

            // The open commands are copied the same way into the btnOpen drop-down.
            cmdOpenInCurrentWindowToolbar = this.btnOpenInCurrentWindow.Clone();
            cmdOpenInNewWindowToolbar = this.btnOpenInNewWindow.Clone();
            cmdOpenDetailsToolbar = this.btnOpenDetails.Clone();

            btnNew.DropDownItems.Add(cmdAddCustomerToolbar);
            btnNew.DropDownItems.Add(cmdAddCompanyToolbar);
            btnNew.DropDownItems.Add(cmdAddPartnerToolbar);
            btnNew.DropDownItems.Add(cmdAddStageToolbar);

            btnOpen.DropDownItems.Add(cmdOpenInCurrentWindowToolbar);
            btnOpen.DropDownItems.Add(cmdOpenInNewWindowToolbar);
            btnOpen.DropDownItems.Add(cmdOpenDetailsToolbar);

            // Sets up the columns and styles before any person can be assigned and LoadData fills
            // rows.
            InitSecondaryContactGrid();

            m_messageService = Dependency.Resolve<IMessageService>();
            m_contactViewService = Dependency.Resolve<IContactViewService>();

        }

        /// <summary>
        /// Sets up the six columns, the tree in column 0 and the named styles used by AgenturReku.
        /// With AllowMergingEnum.Custom, cells merge only through the MergedRanges that LoadData
        /// and AgenturReku add.
        /// </summary>
        private void InitSecondaryContactGrid()
        {
            fgKontake.Tree.Column = colTree;
            fgKontake.Tree.Style = TreeStyleFlags.Simple;
            fgKontake.AllowMerging = AllowMergingEnum.Custom;
            fgKontake.ScrollBars = ScrollBars.Vertical;
            fgKontake.AllowSorting = AllowSortingEnum.None;

            // die 2 Farbstufen
            fgKontake.Styles.Add("ag", fgKontake.Styles.Normal).BackColor = System.Drawing.Color.Azure;
            // "ag" marks first-level relation rows and "ap" marks deeper ones (see the level test
            // in AgenturReku). "control" is used for the indicator columns and for the type name
            // cell of communication rows.
            fgKontake.Styles.Add("ap", fgKontake.Styles.Normal).BackColor = System.Drawing.Color.AliceBlue;
            // der Stil für die Indikator-Columns
            fgKontake.Styles.Add("control", fgKontake.Styles.Normal).BackColor = System.Drawing.SystemColors.Control;

            fgKontake.Styles.EmptyArea.BackColor = System.Drawing.SystemColors.Control;

            // Starting from zero columns makes each following Cols.Add() land on the index of its
            // constant.
            fgKontake.Cols.Count = 0;
            // Row 0 is the header row. LoadData later marks it as fixed and merges its colName and
            // colNameCom cells so the name caption spans both columns.
            fgKontake.Rows.Count = 1; // Header-Line

            fgKontake.Cols.Add();
            fgKontake.Cols[colTree].Width = 48;
            fgKontake.Cols[colTree].TextAlign = TextAlignEnum.LeftCenter;
            fgKontake.Cols[colTree].Style = fgKontake.Styles["control"];

            fgKontake.Cols.Add();
            fgKontake.Cols[colType].Width = 48;
            fgKontake.Cols[colType].TextAlign = TextAlignEnum.LeftCenter;
            fgKontake.Cols[colType].Style = fgKontake.Styles["ag"];

            fgKontake.Cols.Add();
            fgKontake.Cols[colName].Width = 50;
            fgKontake.Cols[colName].TextAlign = TextAlignEnum.LeftCenter;
            fgKontake.Rows[0][colName] = ctrlSecondaryContact_SR.Column_Name_Caption;

            fgKontake.Cols.Add();
            fgKontake.Cols[colNameCom].TextAlign = TextAlignEnum.LeftCenter;
            fgKontake.Cols[colNameCom].Width = 150;

            fgKontake.Cols.Add();
            fgKontake.Cols[colNote].TextAlign = TextAlignEnum.LeftCenter;
            fgKontake.Rows[0][colNote] = ctrlSecondaryContact_SR.Column_Notes_Caption;
            // colNote holds a relation's Funktion or a communication entry's Bemerkung and is one
            // of the two columns that fgKontake_BeforeEdit lets the user edit.
            fgKontake.Cols[colNote].DataType = typeof(System.String);

            // The image column cannot be edited. Its icon serves as the click target that
            // fgKontake_Click reacts to.
            fgKontake.Cols.Add();
            fgKontake.Cols[colImage].Width = 7;
            fgKontake.Cols[colImage].AllowEditing = false;
            fgKontake.Cols[colImage].Style = fgKontake.Styles["control"];
            fgKontake.Cols[colImage].ImageAlign = ImageAlignEnum.RightCenter;
            fgKontake.Cols[colImage].Width = 21;
        }

        /// <summary>
        /// Rebuilds every data row from m_person. BeginUpdate and EndUpdate in the finally block
        /// suspend redrawing while rows are added, even if filling the rows throws.
        /// </summary>
        private void LoadData()
        {
            if (m_person == null) return;
     
            fgKontake.BeginUpdate();
            try
            {
                // Permission CanRead oder CanWrite?
                if (m_person.Permission != Jalbeno.DataClasses.Security.SQLRight.CanWrite)
                {
                    fgKontake.AllowEditing = false;
                    btnNew.Enabled = false;
                }
                else
                {
                    btnNew.Enabled = true;
                    fgKontake.AllowEditing = true;
                }

                // The old merges refer to rows that are about to be removed, so they are cleared
                // and only the header merge is added again.
                fgKontake.MergedRanges.Clear();
                fgKontake.MergedRanges.Add(fgKontake.GetCellRange(0, colName, 0, colNameCom), false);

                // Removing every row except the header discards all previous relation and
                // communication rows.
                fgKontake.Rows.Count = 1;
                fgKontake.Rows.Fixed = 1;

                int level = 0;
                // Child relations are listed first and parent relations after them. Each pass
                // starts at level 0, so its top rows get node level 1.
                AgenturReku(m_person, level, true);
                level = 0;
                AgenturReku(m_person, level, false);
                ResizePersKom();
            }
            finally
            {
                fgKontake.EndUpdate();
            }
        }

        // ab hier wird die Zuordnung Automat. und Kommunik. zugeordnet
        private void AgenturReku(ts_DataPersonal person, int level, bool fchild)
        {
            // Child pass: calls with levels 0 to 4 add rows at node levels 1 to 5, and a call with
            // level 5 returns. Parent pass: only the call with level 0 adds rows, so just the
            // direct parents are listed. && binds tighter than ||, so the test reads (!fchild &&
            // level > 0) || level > 4.
            if (!fchild && level > 0 || level > 4) return;

            IEnumerable<ts_DataPersAgentur> Kontakte;
            if (fchild)
            {
                if ( this.chkShowCustomers.Checked)
                {
                    Kontakte = person.ChildKontakte;
                }
                else
                { 
                    // Unless the toolbar toggle shows all entries, Customer relations are hidden,
                    // except when the person being expanded has address type person. Relations
                    // from a person to itself (PersNr == ChildPersNr) are also dropped. The test
                    // uses the recursion's person, not m_person.
                    Kontakte = person.ChildKontakte
                        .Where(
                            (a) =>
                                (((a.ArtOfRelation != ts_DataPersAgentur.eKontaktart.Customer) ||
                                  person.ContactCategory.Adressart == ts_DataContactCategory.ts_Adressart.person)) &&
                                (a.PersNr != a.ChildPersNr));
                }
            }
            else
            {
                if (this.chkShowCustomers.Checked)
                {
                    Kontakte = person.ParentKontakt;
                }
                else
                {
                    // For parents the Customer filter has no address-type exception. Self
                    // relations are dropped here too.
                    Kontakte = person.ParentKontakt
                        .Where(a => a.ArtOfRelation != ts_DataPersAgentur.eKontaktart.Customer && a.PersNr != a.ChildPersNr);
                }
            }

            // Returning before level is raised adds no rows and ends this branch of the recursion.
            if (!Kontakte.Any()) return;

            level += 1;

            foreach (ts_DataPersAgentur perA in Kontakte)
            {
                // The new row's index equals the old row count, because Rows.Add() appends at the
                // end.
                int row = fgKontake.Rows.Count;
                fgKontake.Rows.Add();

                fgKontake.Rows[row].Style = fgKontake.Styles[level == 1 ? "ag" : "ap"];

                // row moves on as communication rows are appended, so the relation row's index is
                // kept here so it can be collapsed later.
                int ParentNode = row;

                IEnumerable<ts_DataKom> komList;
                if (fchild)  // untergeordnete Kontakte
                {
                    // Child side labels: a Partner relation to itself is Self, other Partner
                    // relations are Partner, Customer uses the long customer caption, and every
                    // other kind gets an empty label.
                    if ((perA.ArtOfRelation == ts_DataPersAgentur.eKontaktart.Partner) && (perA.PersNr == perA.ChildPersNr)) // selbst
                        fgKontake[row, colTree] = ctrlSecondaryContact_SR.Relation_Self;
                    else if (perA.ArtOfRelation == ts_DataPersAgentur.eKontaktart.Partner)
                        fgKontake[row, colTree] = ctrlSecondaryContact_SR.Relation_Partner;
                    else if (perA.ArtOfRelation == ts_DataPersAgentur.eKontaktart.Customer)
                        fgKontake[row, colTree] = ctrlSecondaryContact_SR.Relation_Customer_Long;
                    else fgKontake[row, colTree] = String.Empty;

                    // Without a ChildPers the row gets no type, name or merge, and komList stays
                    // null. That also skips the communication rows, the collapse and the recursion
                    // below.
                    if (perA.ChildPers != null)
                    {
                        fgKontake[row, colType] = perA.ChildPers.AnredeFirma;
                        // Title, then the person formatted with "C"; when Anschreiben is set the
                        // correspondence indicator is passed to AddWithBrackets, otherwise an
                        // empty string.
                        fgKontake[row, colName] = perA.ChildPers.Titel.AddWithSpace(perA.ChildPers.ToString("C"))
                            .AddWithBrackets((perA.Anschreiben ? ResourcesResources.ctrlSecondaryContact_GetsCorrespondenceIndicator : string.Empty));

                        // Relation rows show their name across colName and colNameCom.
                        // Communication rows are not merged because they put the entry itself into
                        // colNameCom.
                        fgKontake.MergedRanges.Add(fgKontake.GetCellRange(row, colName, row, colNameCom), false);

                        komList = perA.ChildPers.ComEntries;
                    }
                    else
                    {
                        komList = null;
                    }
                }
                else // übergeordnete Kontakte
                {
                    // Parent side labels: Self and Partner as on the child side, Contact becomes
                    // the contact-person caption, and every other kind the short customer caption.
                    // The parent side reads perA.Parent with no null check.
                    if ((perA.ArtOfRelation == ts_DataPersAgentur.eKontaktart.Partner) && (perA.PersNr == perA.ChildPersNr)) // selbst
                        fgKontake[row, colTree] = ctrlSecondaryContact_SR.Relation_Self;
                    else if (perA.ArtOfRelation == ts_DataPersAgentur.eKontaktart.Partner)
                        fgKontake[row, colTree] = ctrlSecondaryContact_SR.Relation_Partner;
                    else if (perA.ArtOfRelation == ts_DataPersAgentur.eKontaktart.Contact)
                        fgKontake[row, colTree] = ctrlSecondaryContact_SR.Relation_ContactPerson;
                    else fgKontake[row, colTree] = ctrlSecondaryContact_SR.Relation_Customer_Short;

                    fgKontake[row, colType] = perA.Parent.Anrede;
                    fgKontake[row, colName] = perA.Parent.Titel.AddWithSpace(perA.Parent.ToString("C"))
                        .AddWithBrackets((perA.Anschreiben ? ResourcesResources.ctrlSecondaryContact_GetsCorrespondenceIndicator : string.Empty));

                    fgKontake.MergedRanges.Add(fgKontake.GetCellRange(row, colName, row, colNameCom), false);

                    komList = perA.Parent.ComEntries;
                }
                // Every handler finds the relation through this UserData. Its type is what tells
                // relation rows apart from communication rows.
                fgKontake.Rows[row].UserData = perA;

                fgKontake.SetCellImage(row, colImage, ImageResources.NewDocument); // Zuordnung

                // In fgKontake_ValidateEdit, an edit of either editable cell on a relation row is
                // written back to this Funktion.
                fgKontake[row, colNote] = perA.Funktion;
                fgKontake.Rows[row].IsNode = true;
                fgKontake.Rows[row].Node.Level = level;

                // schreibe die CommunikationsDaten

                if (komList != null)
                {
                    // Only entries with a non-empty Eintrag get a row. Each goes directly under
                    // its relation row, one node level deeper. row += 1 matches the index
                    // Rows.Add() appends at, because nothing else adds rows in this loop.
                    foreach (ts_DataKom kom in komList.Where((n) => !string.IsNullOrEmpty(n.Eintrag)))
                    {
                        row += 1;
                        fgKontake.Rows.Add();

                        fgKontake.Rows[row].IsNode = true;
                        fgKontake.Rows[row].Node.Level = level + 1;

                        fgKontake[row, colName] = kom.PersKTyp.Name;
                        fgKontake[row, colNameCom] = kom.Eintrag;
                        fgKontake[row, colNote] = kom.Bemerkung;
                        fgKontake.Rows[row].UserData = kom;
                        fgKontake.SetCellStyle(row, colName, fgKontake.Styles["control"]);
                        fgKontake.SetCellImage(row, colImage, CommunicationTypeHelper.GetImageforKontaktNewTyp(kom.PersKTyp.KTyp));
                    }

                    // The relation node starts collapsed, so its communication rows and
                    // sub-relations show only when the user expands it.
                    fgKontake.Rows[ParentNode].Node.Expanded = false;

                    // The person is not descended into again when the relation points back to
                    // itself (child pass: ChildPersNr equals PersNr; parent pass: Parent.PersNr
                    // equals PersNr). The raised level is passed on. Example: direct children are
                    // at level 1, so their own children come out at level 2. In the parent pass
                    // the recursive call returns at once because of the guard at the top.
                    if (perA.ChildPersNr != perA.PersNr && fchild != false || perA.Parent.PersNr != perA.PersNr && !fchild) // Geht nicht an, wenn selbst nochmal dabei ist.
                    {
                        if (fchild)
                            AgenturReku(perA.ChildPers, level, fchild);
                        else
                            AgenturReku(perA.Parent, level, fchild);
                    }
                }
            }
        }

        /// <summary>
        /// Gives colNote all width left after the other five columns and 20 pixels of border.
        /// Example: grid width 600 minus 48, 48, 50, 150 and 21 leaves 600 - 317 - 20 = 263. The
        /// guard skips the resize while the grid does not yet have the columns from
        /// InitSecondaryContactGrid.
        /// </summary>
        private void ResizePersKom()
        {
            if (fgKontake != null && fgKontake.Cols.Count > 3)
            {
                fgKontake.Cols[colNote].Width = fgKontake.Width
                    - fgKontake.Cols[colTree].WidthDisplay
                    - fgKontake.Cols[colType].WidthDisplay
                    - fgKontake.Cols[colName].WidthDisplay
                    - fgKontake.Cols[colNameCom].WidthDisplay
                    - fgKontake.Cols[colImage].WidthDisplay
                    - 20; //BorderWitdh
            }
        }

        /// <summary>
        /// FinishEditing commits any open cell edit while m_person still refers to the previous
        /// contact, so it is handled before the contact is replaced.
        /// </summary>
        private void SetPers(Jalbeno.DataClasses.Personal.ts_DataPersonal person)
        {
            fgKontake.FinishEditing();

            m_person = person;

            if (m_person == null)
            {
                fgKontake.Rows.Count = 1;
                return;
            }

            // The stage/organizer item is hidden by default and only the Verein and ArbeitsOrt
            // cases below show it again.
            cmdAddStage.Visible = false;
            cmdAddStageToolbar.Visible = false;

            // This relies on the enum order: every address type from Firma upward is treated as a
            // company, so it gets the company captions and no Partner entry.
            if (m_person.ContactCategory.Adressart >= ts_DataContactCategory.ts_Adressart.Firma)  // Firma
            {
                lblCaption.Text = ctrlSecondaryContact_SR.Company_Caption;
                cmdAddCompany.Text = ctrlSecondaryContact_SR.Company_AddContactPerson;
                cmdAddCustomer.Text = ctrlSecondaryContact_SR.Company_AddCustomer;
                cmdAddPartner.Visible = false;
                cmdAddPartnerToolbar.Visible = false;

                switch (m_person.ContactCategory.Adressart)
                {
                    case ts_DataContactCategory.ts_Adressart.Verein:
                        cmdAddStage.Text = ResourcesResources.ctrlSecondaryContact_AddStage_Organizer_Text;
                        cmdAddStage.Visible = true;
                        cmdAddStageToolbar.Visible = true;
                        break;
                    case ts_DataContactCategory.ts_Adressart.ArbeitsOrt:
                        cmdAddStage.Text = ResourcesResources.ctrlSecondaryContact_AddStage_Stage_Text;
                        cmdAddStage.Visible = true;
                        cmdAddStageToolbar.Visible = true;
                        break;
                }
            }
            else
            {
                lblCaption.Text = ctrlSecondaryContact_SR.Person_Caption;
                cmdAddCompany.Text = ctrlSecondaryContact_SR.Person_AddAsContactPerson;
                cmdAddCustomer.Text = ctrlSecondaryContact_SR.Person_AddAsCustomer;
                cmdAddPartner.Text = ctrlSecondaryContact_SR.Person_AddPartner;
                cmdAddPartner.Visible = true;
                cmdAddPartnerToolbar.Visible = true;
            }

            // Menue Add Customer, Company and Partner
            cmdAddPartnerToolbar.Text = cmdAddPartner.Text;
            cmdAddCustomerToolbar.Text = cmdAddCustomer.Text; 
            cmdAddCompanyToolbar.Text = cmdAddCompany.Text;
            cmdAddStageToolbar.Text = cmdAddStage.Text;
      
            LoadData();           
        }

        #region properties

        #region Person

        /// <summary>
        /// Every assignment goes through SetPers and so rebuilds the grid completely. Hidden from
        /// the designer so it is never serialized.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Jalbeno.DataClasses.Personal.ts_DataPersonal Person
        {
            get { return m_person; }
            set { SetPers(value); }
        }

        #endregion

        #region ParentContainer

        /// <summary>
        /// Holt oder setzt das Elternobjekt. Normalerweise ist das Elternobjekt die View, von dem das Kind selbst steuerbar ist.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IPersonControl ParentContainer { get; set; }

        #endregion

        #region IPersonControl Members

        public string Caption
        {
            // Leerstring, da diese Property ignoriert wird.

            get { return string.Empty; }
        }

        public int Sort
        {
            // 99 im Modus Sortierung Custom

            get { return 99; }
        }

        #endregion

        #region IPersonalControl Members

        /// <summary>
        /// Intentionally empty: edits are written and saved one by one in fgKontake_ValidateEdit as
        /// they are committed.
        /// </summary>
        public void RejectChanges()
        {
        }
       
        public void Save()
        {
            // Committing the open cell edit sends it through fgKontake_ValidateEdit, where the
            // data object is saved.
            fgKontake.FinishEditing();
        }
       
        #endregion

        #endregion

        // Grid Kontrollevents
        #region fgEntry

        // nur bestimmte Spalten dürfen bearbeitet werden
        private void fgKontake_BeforeEdit(object sender, RowColEventArgs e)
        {
            // Only colNameCom and colNote can be edited; every other column cancels the edit.
            // Whether editing is allowed at all depends on the permission check in LoadData.
            switch (e.Col)
            {
                case colNameCom:
                case colNote:
                    break;
                default:
                    e.Cancel = true;
                    break;
            }
        }

        /// <summary>
        /// Reacts only to clicks in the last column (the image column). On a communication row with
        /// a known type it starts Verbinden.Auto for that entry and m_person. On a relation row
        /// with a Parent it opens the frmVorlagenAuswahl dialog modally for that relation.
        /// </summary>
        private void fgKontake_Click(object sender, EventArgs e)
        {
            // Mail-Senden oder Edit der CommunikationsDaten
            if (fgKontake.Col == fgKontake.Cols.Count - 1)
            {
                if (fgKontake.Rows[fgKontake.Row].UserData is ts_DataKom)
                {
                    ts_DataKom perKom = (ts_DataKom)fgKontake.Rows[fgKontake.Row].UserData;

                    if (perKom.PersKTyp != null)
                    {
                        Jalbeno.Kontakt.Kom.Verbinden.Auto(perKom, m_person);
                    }

                    fgKontake.Col = colNameCom;
                    return;
                }

                if (fgKontake.Rows[fgKontake.Row].UserData is ts_DataPersAgentur)
                {
                    ts_DataPersAgentur Zuordnung = (ts_DataPersAgentur)fgKontake.Rows[fgKontake.Row].UserData;

                    if (Zuordnung.Parent != null) // Zuordnungen auf das eigene Objekt nicht
                    {
                        var frmVorlAuswahl = new frmVorlagenAuswahl(Zuordnung);
                        frmVorlAuswahl.ShowDialog();
                        fgKontake.Col = colNameCom;
                    }
                }                
            }
        }

        /// <summary>
        /// With six columns Count - 3 is 3, so only the tree, type and name columns open the
        /// related contact in the current view.
        /// </summary>
        private void fgKontake_DoubleClick(object sender, EventArgs e)
        {
            if (fgKontake.Col < fgKontake.Cols.Count - 3)
                OpenZuordnung(false);
        }

        private void fgKontake_KeyUp(object sender, KeyEventArgs e)
        {
            // Delete removes the current row's relation. DelFirmenzuordnung ignores communication
            // rows and read-only contacts.
            if (e.KeyCode == Keys.Delete) DelFirmenzuordnung();
        }

        /// <summary>
        /// Handles right-clicks only. For read-only contacts the context menu is detached so none
        /// appears. Otherwise it is attached, and the row under the mouse becomes current unless it
        /// is the header (0) or outside the rows (-1).
        /// </summary>
        private void fgKontake_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            if (!fgKontake.AllowEditing)
            {
                this.fgKontake.ContextMenuStrip = null;
                return;
            }

            int pos = fgKontake.MouseRow;

            tipZuordnung.RemoveAll();
            this.fgKontake.ContextMenuStrip = cMnuZuordnung;

            if (pos > 0) fgKontake.Row = pos;
        }

        /// <summary>
        /// The open and delete commands need a data row: row 0 is the header. Both the context-menu
        /// items and their toolbar copies are switched together. The Add commands are not affected.
        /// </summary>
        private void SetMenueEnableState()
        {
            bool enableFunc = fgKontake.Row > 0;

            tsmiZuordnungDel.Enabled = enableFunc;

            btnOpen.Enabled = enableFunc;
            cmdOpenInCurrentWindowToolbar.Enabled = enableFunc;
            btnOpenInCurrentWindow.Enabled = enableFunc;

            btnOpenInNewWindow.Enabled = enableFunc;
            cmdOpenInNewWindowToolbar.Enabled = enableFunc;
            
            btnOpenDetails.Enabled = enableFunc;
            cmdOpenDetailsToolbar.Enabled = enableFunc;
        }

        /// <summary>
        /// Builds a balloon tooltip for relation rows only. It has one line each for a non-empty
        /// Funktion, AdressAnrede and BriefAnrede, separated by newlines. Example: only Funktion
        /// set gives a single line with no leading newline.
        /// </summary>
        private void fgKontake_MouseEnterCell(object sender, RowColEventArgs e)
        {
            if (e.Row < 0) return;

            if (!(fgKontake.Rows[e.Row].UserData is ts_DataPersAgentur)) return;

            tipZuordnung.RemoveAll();

            ts_DataPersAgentur personAgentur = (ts_DataPersAgentur)fgKontake.Rows[e.Row].UserData;

            string funcValue = string.Empty;

            if (personAgentur.Funktion != string.Empty)
            {
                funcValue += (funcValue.Length > 0 ? Environment.NewLine : string.Empty) + String.Format(ctrlSecondaryContact_SR.TooltipLine_Function, personAgentur.Funktion);
            }

            if (personAgentur.AdressAnrede != string.Empty)
            {
                // Indenting the address salutation's own line breaks with two tabs keeps its
                // continuation lines lined up under the first one in the tooltip.
                funcValue += (funcValue.Length > 0 ? Environment.NewLine : string.Empty) + String.Format(ctrlSecondaryContact_SR.TooltipLine_AddressSalutation, personAgentur.AdressAnrede.Replace(Environment.NewLine, Environment.NewLine + "\t\t"));
            }

            if (personAgentur.BriefAnrede != string.Empty)
            {
                funcValue += (funcValue.Length > 0 ? Environment.NewLine : string.Empty) + String.Format(ctrlSecondaryContact_SR.TooltipLine_LetterSalutation, personAgentur.BriefAnrede);
            }

            if (funcValue != string.Empty)
            {
                // When the current contact is the parent, the title names the child; otherwise it
                // names the parent. The tooltip covers the whole grid, and RemoveAll above already
                // cleared the previous one when all fields are empty.
                if (personAgentur.Parent.PersNr == m_person.PersNr && personAgentur.ChildPers != null)
                {
                    tipZuordnung.ToolTipTitle = personAgentur.ChildPers.Fullname;
                }
                else
                {
                    tipZuordnung.ToolTipTitle = personAgentur.Parent.Fullname;
                }

                tipZuordnung.SetToolTip(fgKontake , funcValue);
            }
        }

        private void fgKontake_Resize(object sender, EventArgs e)
        {
            ResizePersKom();
        }
        
        private void fgKontake_ValidateEdit(object sender, ValidateEditEventArgs e)
        {
            // Only the two columns that BeforeEdit lets through are handled, and only when the
            // editor is a TextBox.
            if (e.Col != colNameCom && e.Col != colNote) return;

            var tb = fgKontake.Editor as TextBox;
            if (tb != null)
            {
                if (fgKontake.Rows[e.Row].UserData is ts_DataPersAgentur)
                {
                    ts_DataPersAgentur perAg = (ts_DataPersAgentur)fgKontake.Rows[e.Row].UserData;

                    // Relation rows: the trimmed text from either editable column becomes
                    // Funktion. If the save fails, the error is shown and e.Cancel keeps the
                    // editor open.
                    perAg.Funktion = tb.Text.Trim();

                    string errMessage;
                    if (!perAg.Save(out errMessage))
                    {
                        m_messageService.ShowError(errMessage);
                        e.Cancel = true;
                        return;
                    }
                }

                else if (fgKontake.Rows[e.Row].UserData is ts_DataKom)
                {
                    ts_DataKom perKom = (ts_DataKom)fgKontake.Rows[e.Row].UserData;


                    // The format checks apply only to a non-empty entry in colNameCom. Notes and
                    // empty entries are stored as typed.
                    if (tb.Text.Trim() != string.Empty && e.Col == colNameCom)
                    {
                        // Hat E-Mail einen Eintrag bzw. ist eine http-Feld gültig?
                        if (perKom.PersKTyp != null && perKom.PersKTyp.KTyp == ts_DataKomTyp.KomTyp.E_Mail)
                        {
                            // Several addresses can be separated by ";". Empty parts are dropped,
                            // and every trimmed part must pass IsEmail or the edit is cancelled.
                            var emails = tb.Text.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                            var invalidEmails = emails.Select(p => { return p.Trim(); })
                                                      .Where(p => !Jalbeno.Framework.Tools.ts_String.IsEmail(p));

                            if (invalidEmails.Any())
                            {
                                e.Cancel = true;
                                m_messageService.ShowError(String.Format(ctrlSecondaryContact_SR.InvalidEmail_Message, tb.Text));
                                return; // hier only return, wenn falsche E-Mail Adresse
                            }

                            tb.Text = emails.Select(p => { return p.Trim(); }).JoinToString(";", p => p);
                        }
                        else if (perKom.PersKTyp != null && perKom.PersKTyp.KTyp == ts_DataKomTyp.KomTyp.Internet && 
                            !Jalbeno.Framework.Tools.ts_String.IsUrl(tb.Text))
                        {
                            // For Internet entries the whole text must pass IsUrl, without
                            // splitting.
                            e.Cancel = true;
                            m_messageService.ShowError(String.Format(ctrlSecondaryContact_SR.InvalidUrl_Message, tb.Text));
                            return; // hier only return, wenn falsche URL Adresse
                        }
                    }

                    if (e.Col == colNameCom)     // Eintrag der Telefone, email, ...
                        perKom.Eintrag = tb.Text;
                    else if (e.Col == colNote)  // Bemerkung
                        perKom.Bemerkung = tb.Text;

                    string errMessage;
                    // If the save fails, the error is shown and the method returns before the
                    // reload, with e.Cancel left unset.
                    if (!perKom.Save(out errMessage))
                    {
                        m_messageService.ShowError(errMessage);
                        return;
                    }
                    // Only the person's relation data is reloaded here. The grid rows are not
                    // rebuilt.
                    m_person.ReloadAgentuen(); // alle Comdaten neu laden
                }
            }
        }

        /// <summary>
        /// Opens the contact on the other side of the current relation: the child when m_person is
        /// not the child, otherwise the parent. Communication rows and the header are ignored
        /// through the UserData type test.
        /// </summary>
        private void OpenZuordnung(bool openInNewWindow)
        {
                if (fgKontake.Row > -1 && fgKontake.Rows[fgKontake.Row].UserData is ts_DataPersAgentur)
                {
                    ts_DataPersAgentur Zuordnung = (ts_DataPersAgentur)fgKontake.Rows[fgKontake.Row].UserData;

                    ts_DataPersonal Pers = m_person.PersNr != Zuordnung.ChildPersNr ? Zuordnung.ChildPers : Zuordnung.Parent;

                    if (Pers != null)
                    {
                        if (openInNewWindow)
                        {
                            // A new window is opened through the IContactViewService resolved
                            // here. The current-window path instead hands the contact to
                            // ParentContainer.
                            var n = Dependency.Resolve<IContactViewService>();

                            n.OpenContactDetailsView(Pers);
                            return;
                        }

                        ParentContainer.Person = Pers;
                    }
                }            
        }

        /// <summary>
        /// Opens the relation's details in the modal frmPersZuordnungen dialog, only for contacts
        /// with write permission. cmnuZuordnungOpen_Click calls LoadData afterwards to show any
        /// changes.
        /// </summary>
        private void OpenZuordnung()
        {
            if (fgKontake.AllowEditing)
            {
                if (fgKontake.Rows[fgKontake.Row].UserData is ts_DataPersAgentur)
                {
                    var Zuordnung = (ts_DataPersAgentur)fgKontake.Rows[fgKontake.Row].UserData;

                    frmPersZuordnungen pz = new frmPersZuordnungen();

                    pz.PersonalPrimSek = Zuordnung;
                    pz.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Deletes the current relation, reloads both the child and parent relation lists of
        /// m_person and then rebuilds the grid. Nothing happens on communication rows or read-only
        /// contacts.
        /// </summary>
        private void DelFirmenzuordnung()
        {
            if (fgKontake.AllowEditing)
            {
                if (fgKontake.Rows[fgKontake.Row].UserData is ts_DataPersAgentur)
                {
                    ts_DataPersAgentur Zuordnung = (ts_DataPersAgentur)fgKontake.Rows[fgKontake.Row].UserData;
                    Zuordnung.Delete();
                    m_person.ReloadAgentuen();
                    m_person.ReloadParent();
                    LoadData();
                }
            }
        }

        /// <summary>
        /// Adds a relation of the given kind to a contact picked in the AddContact dialog. A
        /// cancelled dialog (null result) or a result without a Person ends the method without
        /// changes.
        /// </summary>
        private void NeueZuordnung(ts_DataPersAgentur.eKontaktart zuordnung)
        {
            var parameter = new AddContactParameter();

            // A person-type contact (below Firma) adding a Contact or Customer is offered
            // companies. Partners, and any additions to company-type contacts, are offered
            // persons.
            if ((m_person.ContactCategory.Adressart < ts_DataContactCategory.ts_Adressart.Firma) && (zuordnung != ts_DataPersAgentur.eKontaktart.Partner))
            {
                parameter.CompanyOrPerson = ts_DataContactCategory.CompanyPerson.Company;
            }
            else
            {
                parameter.CompanyOrPerson = ts_DataContactCategory.CompanyPerson.Person;
            }

            AddContactResult result = m_contactViewService.AddContact(parameter);
            if (result == null)
            {
                return;
            }

            ts_DataPersonal selectedPerson = result.Person;

            if (selectedPerson == null) return; // ohne Person geht nichts!!

            ts_DataPersAgentur pA = new ts_DataPersAgentur_C(Jalbeno.DataClasses.Global.ts_evt.aktConnection).GetNew();


            // Sets the direction of the new relation. Example: a person adding Contact makes the
            // chosen company the Parent and the person the child. A person adding Customer falls
            // to else and becomes the Parent. A type above Firma adding Customer makes the chosen
            // contact the Parent. Adressart exactly Firma always uses else.
            if (((m_person.ContactCategory.Adressart < ts_DataContactCategory.ts_Adressart.Firma) && (zuordnung != ts_DataPersAgentur.eKontaktart.Customer)) ||
                ((m_person.ContactCategory.Adressart > ts_DataContactCategory.ts_Adressart.Firma) && (zuordnung == ts_DataPersAgentur.eKontaktart.Customer)))
            {
                if (zuordnung != ts_DataPersAgentur.eKontaktart.Partner)
                {
                    pA.Parent = selectedPerson;
                    pA.ChildPersNr = m_person.PersNr;
                }
                else
                {
                    pA.Parent = m_person;
                    pA.ChildPersNr = selectedPerson.PersNr;
                }
            }
            else
            {
                pA.Parent = m_person;
                pA.ChildPersNr = selectedPerson.PersNr;
            }

            pA.ArtOfRelation = zuordnung;

            string errMessage;
            // A failed save only shows the error; the reload and LoadData still run.
            if (!pA.Save(out errMessage))
            {
                m_messageService.ShowError(errMessage);
            }

            m_person.ReloadAgentuen();
            m_person.ReloadParent();
            LoadData();
        }

        /// <summary>
        /// Links a contact picked in frmPersNeuSuche with relation kind Contact; anything other
        /// than OK ends the method. SetPers shows the menu item only for Verein and ArbeitsOrt.
        /// </summary>
        private void AddStageOrOrganizer()
        {
            var frmSuche = new frmPersNeuSuche();

            if (System.Windows.Forms.DialogResult.OK != frmSuche.ShowDialog())
            {
                return;
            }

            ts_DataPersonal selectedPerson = frmSuche.Person;

            if (selectedPerson == null) return; // ohne Person geht nichts!!

            ts_DataPersAgentur pA = new ts_DataPersAgentur_C(Jalbeno.DataClasses.Global.ts_evt.aktConnection).GetNew();

            // For a Verein the chosen contact becomes the Parent and the Verein the child. For any
            // other type the current contact is the Parent.
            if (m_person.ContactCategory.Adressart == ts_DataContactCategory.ts_Adressart.Verein)
            {
                pA.Parent = selectedPerson;
                pA.ChildPersNr = m_person.PersNr;
            }
            else
            {
                pA.Parent = m_person;
                pA.ChildPersNr = selectedPerson.PersNr;
            }

            pA.ArtOfRelation = ts_DataPersAgentur.eKontaktart.Contact;

            string errMessage;
            if (!pA.Save(out errMessage))
            {
                m_messageService.ShowError(errMessage);
            }

            m_person.ReloadAgentuen();
            m_person.ReloadParent();
            LoadData();
        }

        private void tsmiZuordnungOpenNew_Click(object sender, EventArgs e)
        {
            OpenZuordnung(true);
        }

        private void tsmiZuordnungOpenCurrent_Click(object sender, EventArgs e)
        {
            OpenZuordnung(false);
        }

        private void cmnuZuordnungOpen_Click(object sender, EventArgs e)
        {
            OpenZuordnung();
            LoadData();
        }

        private void tsmiZuordnungAddFirmaAp_Click(object sender, EventArgs e)
        {
            NeueZuordnung(ts_DataPersAgentur.eKontaktart.Contact);
        }

        private void tsmiZuordnungAddAgentSoli_Click(object sender, EventArgs e)
        {
            NeueZuordnung(ts_DataPersAgentur.eKontaktart.Customer);
        }

        private void tsmiZuordnungAddPartner_Click(object sender, EventArgs e)
        {
            NeueZuordnung(ts_DataPersAgentur.eKontaktart.Partner);
        }

        private void tsmiZuordnungDel_Click(object sender, EventArgs e)
        {
            DelFirmenzuordnung();
        }

        /// <summary>
        /// CheckOnClick has already flipped the toggle when Click fires. Reloading and rebuilding
        /// applies the new state to the Customer filter in AgenturReku.
        /// </summary>
        private void tsmiZuordnungShowAll_Click(object sender, EventArgs e)
        {
            m_person.ReloadAgentuen();
            LoadData();
        }
        #endregion

        /// <summary>
        /// Keeps the open and delete commands enabled only while a data row is current.
        /// </summary>
        private void fgKontake_AfterRowColChange(object sender, RangeEventArgs e)
        {
            SetMenueEnableState();
        }

        private void cmdAddStage_Click(object sender, EventArgs e)
        {
            AddStageOrOrganizer();
        }
    }
}
