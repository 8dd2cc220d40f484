/*
 * A WinForms user control shows an explorer bar with two groups: a fixed tool group (pointer,
 * delete and the variable-shift item) and a shift group that AddShiftTypeEntries fills from a list
 * of shift types. Picking any item sets CurrentEditMode, and for a shift item also ShiftType, then
 * raises SelectedShiftChanged so the host can read both. The CurrentEditMode setter keeps
 * CurrentCursor in step with the mode: Default for None, Cross for every other mode. ShiftType
 * keeps its last value when a tool item is picked, so hosts should check the mode first.
 */
namespace Jalbeno.Perso.Forms.EinsatzPlan {
    using Jalbeno.DataClasses.Perso;
    using Jalbeno.Framework;
    using Jalbeno.Framework.Forms;
    using Infragistics.Win.UltraWinExplorerBar;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class ctrlShiftChoose :
        UserControl
    {
        IContainer components;
        UltraExplorerBar ebTimes;

        public ctrlShiftChoose() {
            this.InitializeComponent();
            this.CurrentEditMode = EditMode.None;
            this.ShiftType = null;
            this.EarliestShiftEnabled = true;
            this.CurrentCursor = Cursor;
        }
        public bool EarliestShiftEnabled {
            get { return this.ebTimes.Groups["grpFunktionen"].Items["itmVariableSchicht"].Visible; }
            set { this.ebTimes.Groups["grpFunktionen"].Items["itmVariableSchicht"].Visible = value; }
        }
        EditMode m_currentEditMode;
        public EditMode CurrentEditMode {
            get { return this.m_currentEditMode; }
            set {
                this.m_currentEditMode = value;

                if(this.m_currentEditMode == EditMode.None) {
                    this.CurrentCursor = Cursors.Default;
                    // Only activate the pointer when it is not already active, so a re-raised
                    // ActiveItemChanged finds the key matching and stops.
                    if(this.ebTimes.ActiveItem == null || this.ebTimes.ActiveItem.Key != "itmMauszeiger") {
                        this.ebTimes.Groups["grpFunktionen"].Items["itmMauszeiger"].Active = true;
                        this.ebTimes.Groups["grpFunktionen"].Items["itmMauszeiger"].Checked = true;
                    }
                } else {
                    this.CurrentCursor = Cursors.Cross;
                }
            }
        }

        public ts_DataAZTypen ShiftType { get; private set; }
        public Cursor CurrentCursor { get; set; }

        public enum EditMode {
            None,
            Delete,
            EarliestShift,
            ShiftType,
        }

        public event EventHandler SelectedShiftChanged;

        public void OnSelectedShiftChanged() {
            if(this.SelectedShiftChanged != null) {
                this.SelectedShiftChanged(this, new EventArgs());
            }
        }

        public void AddShiftTypeEntries(IEnumerable<ts_DataAZTypen> shiftTyps) {
            Requires.NotNull(shiftTyps, "shiftTyps");
            // Resetting to None first moves the active item to the pointer, so no shift item about
            // to be removed stays active.
            this.CurrentEditMode = EditMode.None;
            this.ShiftType = null;
            this.ebTimes.Groups["grpSchichten"].ResetItemSettings();
            this.ebTimes.Groups["grpSchichten"].Items.Clear();
            foreach(var shifty in shiftTyps) {
                var item = new UltraExplorerBarItem();
                // A type named "Night" with short name "N" shows as "Night (N)"; an empty short
                // name shows just "Night".
                item.Text = shifty.Name + (shifty.KurzBez.Length > 0 ? " (" + shifty.KurzBez + ")" : string.Empty);
                item.Tag = shifty;
                this.ebTimes.Groups["grpSchichten"].Items.Add(item);
            }
        }

        private void ebTimes_ActiveItemChanged(object sender, ItemEventArgs e) {
            if(ebTimes.ActiveItem.Key == "itmMauszeiger") {
                this.CurrentEditMode = EditMode.None;
            } else if(ebTimes.ActiveItem.Key == "itmLöschen") {
                this.CurrentEditMode = EditMode.Delete;
            } else if(ebTimes.ActiveItem.Key == "itmVariableSchicht") {
                this.CurrentEditMode = EditMode.EarliestShift;
            } else {
                this.CurrentEditMode = EditMode.ShiftType;
                this.ShiftType = ebTimes.ActiveItem.Tag as ts_DataAZTypen;
            }
            this.OnSelectedShiftChanged();
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // Only managed designer components are released here, and only when disposing
            // explicitly.
            if(disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlShiftChoose));
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            this.ebTimes = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            ((System.ComponentModel.ISupportInitialize)(this.ebTimes)).BeginInit();
            this.SuspendLayout();
            // 
            // ebTimes
            // 
            resources.ApplyResources(this.ebTimes, "ebTimes");
            ultraExplorerBarItem1.Checked = true;
            ultraExplorerBarItem1.Key = "itmMauszeiger";
            ultraExplorerBarItem1.Settings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ultraExplorerBarItem1, "ultraExplorerBarItem1");
            ultraExplorerBarItem2.Key = "itmLöschen";
            resources.ApplyResources(ultraExplorerBarItem2, "ultraExplorerBarItem2");
            ultraExplorerBarItem3.Key = "itmVariableSchicht";
            resources.ApplyResources(ultraExplorerBarItem3, "ultraExplorerBarItem3");
            ultraExplorerBarGroup1.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem1,
            ultraExplorerBarItem2,
            ultraExplorerBarItem3});
            ultraExplorerBarGroup1.Key = "grpFunktionen";
            resources.ApplyResources(ultraExplorerBarGroup1, "ultraExplorerBarGroup1");
            ultraExplorerBarGroup2.Key = "grpSchichten";
            resources.ApplyResources(ultraExplorerBarGroup2, "ultraExplorerBarGroup2");
            this.ebTimes.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1,
            ultraExplorerBarGroup2});
            this.ebTimes.GroupSettings.AllowDrag = Infragistics.Win.DefaultableBoolean.False;
            this.ebTimes.GroupSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.ebTimes.GroupSettings.AllowItemDrop = Infragistics.Win.DefaultableBoolean.False;
            this.ebTimes.GroupSettings.AllowItemUncheck = Infragistics.Win.DefaultableBoolean.False;
            this.ebTimes.ItemSettings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.Inherit;
            this.ebTimes.ItemSettings.AllowDragMove = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.Disabled;
            this.ebTimes.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.ebTimes.ItemSettings.Height = 18;
            this.ebTimes.ItemSettings.ReserveImageSpace = Infragistics.Win.DefaultableBoolean.True;
            this.ebTimes.ItemSettings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
            this.ebTimes.Name = "ebTimes";
            this.ebTimes.NavigationAllowGroupReorder = false;
            this.ebTimes.ShowDefaultContextMenu = false;
            this.ebTimes.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.ExplorerBarAlternate;
            this.ebTimes.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Outlook2003;
            this.ebTimes.ActiveItemChanged += new Infragistics.Win.UltraWinExplorerBar.ActiveItemChangedEventHandler(this.ebTimes_ActiveItemChanged);
            // 
            // ctrlShiftChoose
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ebTimes);
            this.Name = "ctrlShiftChoose";
            ((System.ComponentModel.ISupportInitialize)(this.ebTimes)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
