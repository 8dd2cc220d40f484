using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace ClassLibrary
{
    partial class ExportViewer
    {
        #region member variables

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private DevExpress.Utils.ToolTipController toolTipController;
        internal DevExpress.XtraBars.BarCheckItem barCheckItemCsvGroupPanel;
        internal DevExpress.XtraBars.BarCheckItem barCheckItemCsvFindPanel;

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Invented by VS.NET

        internal DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageCsvData;
        internal DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupOpenCsvFolder;
        internal DevExpress.XtraBars.BarButtonItem btnOpen;
        internal DevExpress.Utils.SharedImageCollection SharedImageCollection;
        internal DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        internal DevExpress.XtraBars.BarButtonItem btnCreateXml;
        internal DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageXmlData;
        internal DevExpress.XtraBars.BarButtonItem btnCsvOpenFolder;
        internal DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupOpenCsvArchive;
        internal DevExpress.XtraBars.BarButtonItem btnCsvOpenArchive;
        internal DevExpress.XtraBars.BarButtonItem btnXmlOpenFile;
        internal DevExpress.XtraBars.BarButtonItem btnXmlOpenArchive;
        internal DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupOpenXmlFile;
        internal DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupOpenXmlArchive;
        internal DevExpress.XtraBars.BarSubItem barSubItemLanguage;
        internal DevExpress.XtraBars.BarButtonItem btnEn;
        internal DevExpress.XtraBars.BarButtonItem btnCs;
        internal DevExpress.XtraBars.BarButtonItem btnDe;
        internal DevExpress.XtraBars.BarButtonItem btnFi;
        internal DevExpress.XtraBars.BarButtonItem btnFr;
        internal DevExpress.XtraBars.BarButtonItem btnNl;
        internal DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupOptions;
        private DevExpress.XtraEditors.PanelControl panelUserControl;
        private DevExpress.XtraBars.BarButtonItem btnExitApplication;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu;
        private DevExpress.XtraBars.BarButtonItem btnInfo;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::ClassLibrary.ExportViewerSplashScreen), true, true);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportViewer));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.applicationMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.btnInfo = new DevExpress.XtraBars.BarButtonItem();
            this.btnExitApplication = new DevExpress.XtraBars.BarButtonItem();
            this.SharedImageCollection = new DevExpress.Utils.SharedImageCollection(this.components);
            this.btnOpen = new DevExpress.XtraBars.BarButtonItem();
            this.btnCreateXml = new DevExpress.XtraBars.BarButtonItem();
            this.btnCsvOpenFolder = new DevExpress.XtraBars.BarButtonItem();
            this.btnCsvOpenArchive = new DevExpress.XtraBars.BarButtonItem();
            this.btnXmlOpenFile = new DevExpress.XtraBars.BarButtonItem();
            this.btnXmlOpenArchive = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemLanguage = new DevExpress.XtraBars.BarSubItem();
            this.btnCs = new DevExpress.XtraBars.BarButtonItem();
            this.btnDe = new DevExpress.XtraBars.BarButtonItem();
            this.btnEn = new DevExpress.XtraBars.BarButtonItem();
            this.btnFi = new DevExpress.XtraBars.BarButtonItem();
            this.btnFr = new DevExpress.XtraBars.BarButtonItem();
            this.btnNl = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItemCsvGroupPanel = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemCsvFindPanel = new DevExpress.XtraBars.BarCheckItem();
            this.ribbonPageCsvData = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupOpenCsvFolder = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupOpenCsvArchive = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupOptions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageXmlData = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupOpenXmlFile = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupOpenXmlArchive = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panelUserControl = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SharedImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SharedImageCollection.ImageSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelUserControl)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonDropDownControl = this.applicationMenu;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Images = this.SharedImageCollection;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.btnOpen,
            this.btnCreateXml,
            this.btnCsvOpenFolder,
            this.btnCsvOpenArchive,
            this.btnXmlOpenFile,
            this.btnXmlOpenArchive,
            this.barSubItemLanguage,
            this.btnEn,
            this.btnCs,
            this.btnDe,
            this.btnFi,
            this.btnFr,
            this.btnNl,
            this.barCheckItemCsvGroupPanel,
            this.barCheckItemCsvFindPanel,
            this.btnExitApplication,
            this.btnInfo});
            resources.ApplyResources(this.ribbon, "ribbon");
            this.ribbon.MaxItemId = 1;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageCsvData,
            this.ribbonPageXmlData});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // applicationMenu
            // 
            this.applicationMenu.ItemLinks.Add(this.btnInfo);
            this.applicationMenu.ItemLinks.Add(this.btnExitApplication);
            this.applicationMenu.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.SmallImagesText;
            this.applicationMenu.Name = "applicationMenu";
            this.applicationMenu.Ribbon = this.ribbon;
            // 
            // btnInfo
            // 
            resources.ApplyResources(this.btnInfo, "btnInfo");
            this.btnInfo.Id = 4;
            this.btnInfo.ImageIndex = 15;
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInfo_ItemClick);
            // 
            // btnExitApplication
            // 
            resources.ApplyResources(this.btnExitApplication, "btnExitApplication");
            this.btnExitApplication.Id = 1;
            this.btnExitApplication.ImageIndex = 14;
            this.btnExitApplication.Name = "btnExitApplication";
            this.btnExitApplication.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExitApplication_ItemClick);
            // 
            // SharedImageCollection
            // 
            this.SharedImageCollection.ImageSource.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("SharedImageCollection.ImageSource.ImageStream")));
            this.SharedImageCollection.ImageSource.Images.SetKeyName(0, "loadfrom_32x32.png");
            this.SharedImageCollection.ImageSource.Images.SetKeyName(1, "exporttocsv_16x16.png");
            this.SharedImageCollection.ImageSource.Images.SetKeyName(2, "exporttoxml_32x32.png");
            this.SharedImageCollection.ImageSource.Images.SetKeyName(3, "Archive_28x32.png");
            this.SharedImageCollection.ImageSource.Images.SetKeyName(4, "DutchFlag_32x32.png");
            this.SharedImageCollection.ImageSource.Images.SetKeyName(5, "CzechiaFlag_32x32.png");
            this.SharedImageCollection.ImageSource.Images.SetKeyName(6, "EnglandFlag_32x32.png");
            this.SharedImageCollection.ImageSource.Images.SetKeyName(7, "FinnlandFlag_32x32.png");
            this.SharedImageCollection.ImageSource.Images.SetKeyName(8, "FranceFlag_32x32.png");
            this.SharedImageCollection.ImageSource.Images.SetKeyName(9, "GermanyFlag_32x32.png");
            this.SharedImageCollection.ImageSource.Images.SetKeyName(10, "Jalbeno.jpg");
            this.SharedImageCollection.ImageSource.Images.SetKeyName(11, "copy_16x16.png");
            this.SharedImageCollection.ImageSource.Images.SetKeyName(12, "Xml_32x32.png");
            this.SharedImageCollection.ImageSource.Images.SetKeyName(13, "ExportViewer_32x32.ico");
            this.SharedImageCollection.ImageSource.Images.SetKeyName(14, "Exit.png");
            this.SharedImageCollection.ImageSource.Images.SetKeyName(15, "Information.png");
            this.SharedImageCollection.ParentControl = this;
            // 
            // btnOpen
            // 
            this.btnOpen.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.btnOpen.Id = 1;
            this.btnOpen.ImageIndex = 0;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // btnCreateXml
            // 
            this.btnCreateXml.Id = 2;
            this.btnCreateXml.ImageIndex = 2;
            this.btnCreateXml.Name = "btnCreateXml";
            this.btnCreateXml.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // btnCsvOpenFolder
            // 
            this.btnCsvOpenFolder.Id = 3;
            this.btnCsvOpenFolder.ImageIndex = 0;
            this.btnCsvOpenFolder.Name = "btnCsvOpenFolder";
            this.btnCsvOpenFolder.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnCsvOpenFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCsvOpen_ItemClick);
            // 
            // btnCsvOpenArchive
            // 
            this.btnCsvOpenArchive.Id = 4;
            this.btnCsvOpenArchive.ImageIndex = 3;
            this.btnCsvOpenArchive.Name = "btnCsvOpenArchive";
            this.btnCsvOpenArchive.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnCsvOpenArchive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCsvOpen_ItemClick);
            // 
            // btnXmlOpenFile
            // 
            this.btnXmlOpenFile.Enabled = false;
            this.btnXmlOpenFile.Id = 5;
            this.btnXmlOpenFile.ImageIndex = 12;
            this.btnXmlOpenFile.Name = "btnXmlOpenFile";
            this.btnXmlOpenFile.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnXmlOpenFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnXmlOpenFile_ItemClick);
            // 
            // btnXmlOpenArchive
            // 
            this.btnXmlOpenArchive.Enabled = false;
            this.btnXmlOpenArchive.Id = 6;
            this.btnXmlOpenArchive.ImageIndex = 3;
            this.btnXmlOpenArchive.Name = "btnXmlOpenArchive";
            this.btnXmlOpenArchive.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barSubItemLanguage
            // 
            this.barSubItemLanguage.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barSubItemLanguage.Id = 14;
            this.barSubItemLanguage.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCs),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDe),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEn),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFi),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFr),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnNl)});
            this.barSubItemLanguage.Name = "barSubItemLanguage";
            this.barSubItemLanguage.Tag = "";
            this.barSubItemLanguage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLanguage_ItemClick);
            // 
            // btnCs
            // 
            resources.ApplyResources(this.btnCs, "btnCs");
            this.btnCs.Id = 18;
            this.btnCs.ImageIndex = 5;
            this.btnCs.Name = "btnCs";
            this.btnCs.Tag = "cs";
            this.btnCs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLanguage_ItemClick);
            // 
            // btnDe
            // 
            resources.ApplyResources(this.btnDe, "btnDe");
            this.btnDe.Id = 19;
            this.btnDe.ImageIndex = 9;
            this.btnDe.Name = "btnDe";
            this.btnDe.Tag = "de";
            this.btnDe.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLanguage_ItemClick);
            // 
            // btnEn
            // 
            resources.ApplyResources(this.btnEn, "btnEn");
            this.btnEn.Id = 17;
            this.btnEn.ImageIndex = 6;
            this.btnEn.Name = "btnEn";
            this.btnEn.Tag = "en";
            this.btnEn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLanguage_ItemClick);
            // 
            // btnFi
            // 
            resources.ApplyResources(this.btnFi, "btnFi");
            this.btnFi.Id = 20;
            this.btnFi.ImageIndex = 7;
            this.btnFi.Name = "btnFi";
            this.btnFi.Tag = "fi";
            this.btnFi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLanguage_ItemClick);
            // 
            // btnFr
            // 
            resources.ApplyResources(this.btnFr, "btnFr");
            this.btnFr.Id = 21;
            this.btnFr.ImageIndex = 8;
            this.btnFr.Name = "btnFr";
            this.btnFr.Tag = "fr";
            this.btnFr.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLanguage_ItemClick);
            // 
            // btnNl
            // 
            resources.ApplyResources(this.btnNl, "btnNl");
            this.btnNl.Id = 22;
            this.btnNl.ImageIndex = 4;
            this.btnNl.Name = "btnNl";
            this.btnNl.Tag = "nl";
            this.btnNl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLanguage_ItemClick);
            // 
            // barCheckItemCsvGroupPanel
            // 
            resources.ApplyResources(this.barCheckItemCsvGroupPanel, "barCheckItemCsvGroupPanel");
            this.barCheckItemCsvGroupPanel.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.barCheckItemCsvGroupPanel.Checked = true;
            this.barCheckItemCsvGroupPanel.Id = 24;
            this.barCheckItemCsvGroupPanel.Name = "barCheckItemCsvGroupPanel";
            this.barCheckItemCsvGroupPanel.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCsvCheckItem_CheckedChanged);
            // 
            // barCheckItemCsvFindPanel
            // 
            resources.ApplyResources(this.barCheckItemCsvFindPanel, "barCheckItemCsvFindPanel");
            this.barCheckItemCsvFindPanel.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.barCheckItemCsvFindPanel.Checked = true;
            this.barCheckItemCsvFindPanel.Id = 25;
            this.barCheckItemCsvFindPanel.Name = "barCheckItemCsvFindPanel";
            this.barCheckItemCsvFindPanel.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCsvCheckItem_CheckedChanged);
            // 
            // ribbonPageCsvData
            // 
            this.ribbonPageCsvData.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupOpenCsvFolder,
            this.ribbonPageGroupOpenCsvArchive,
            this.ribbonPageGroupOptions});
            this.ribbonPageCsvData.Name = "ribbonPageCsvData";
            resources.ApplyResources(this.ribbonPageCsvData, "ribbonPageCsvData");
            // 
            // ribbonPageGroupOpenCsvFolder
            // 
            this.ribbonPageGroupOpenCsvFolder.AllowTextClipping = false;
            this.ribbonPageGroupOpenCsvFolder.ItemLinks.Add(this.btnCsvOpenFolder);
            this.ribbonPageGroupOpenCsvFolder.Name = "ribbonPageGroupOpenCsvFolder";
            this.ribbonPageGroupOpenCsvFolder.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupOpenCsvFolder, "ribbonPageGroupOpenCsvFolder");
            // 
            // ribbonPageGroupOpenCsvArchive
            // 
            this.ribbonPageGroupOpenCsvArchive.ItemLinks.Add(this.btnCsvOpenArchive);
            this.ribbonPageGroupOpenCsvArchive.Name = "ribbonPageGroupOpenCsvArchive";
            this.ribbonPageGroupOpenCsvArchive.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupOpenCsvArchive, "ribbonPageGroupOpenCsvArchive");
            // 
            // ribbonPageGroupOptions
            // 
            this.ribbonPageGroupOptions.ItemLinks.Add(this.barCheckItemCsvGroupPanel);
            this.ribbonPageGroupOptions.ItemLinks.Add(this.barCheckItemCsvFindPanel);
            this.ribbonPageGroupOptions.Name = "ribbonPageGroupOptions";
            this.ribbonPageGroupOptions.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupOptions, "ribbonPageGroupOptions");
            // 
            // ribbonPageXmlData
            // 
            this.ribbonPageXmlData.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupOpenXmlFile,
            this.ribbonPageGroupOpenXmlArchive});
            this.ribbonPageXmlData.Name = "ribbonPageXmlData";
            resources.ApplyResources(this.ribbonPageXmlData, "ribbonPageXmlData");
            this.ribbonPageXmlData.Visible = false;
            // 
            // ribbonPageGroupOpenXmlFile
            // 
            this.ribbonPageGroupOpenXmlFile.ItemLinks.Add(this.btnXmlOpenFile);
            this.ribbonPageGroupOpenXmlFile.Name = "ribbonPageGroupOpenXmlFile";
            this.ribbonPageGroupOpenXmlFile.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupOpenXmlFile, "ribbonPageGroupOpenXmlFile");
            // 
            // ribbonPageGroupOpenXmlArchive
            // 
            this.ribbonPageGroupOpenXmlArchive.ItemLinks.Add(this.btnXmlOpenArchive);
            this.ribbonPageGroupOpenXmlArchive.Name = "ribbonPageGroupOpenXmlArchive";
            this.ribbonPageGroupOpenXmlArchive.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupOpenXmlArchive, "ribbonPageGroupOpenXmlArchive");
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.barSubItemLanguage);
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "zip";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            this.openFileDialog.RestoreDirectory = true;
            // 
            // panelUserControl
            // 
            resources.ApplyResources(this.panelUserControl, "panelUserControl");
            this.panelUserControl.Name = "panelUserControl";
            // 
            // ExportViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelUserControl);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Name = "ExportViewer";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar;
            this.Load += new System.EventHandler(this.ExportViewerDialog_Load);
            this.Shown += new System.EventHandler(this.ExportViewerDialog_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SharedImageCollection.ImageSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SharedImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelUserControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
