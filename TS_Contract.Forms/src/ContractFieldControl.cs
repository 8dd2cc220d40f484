/*
 * Shows one editor per field type of a contract's type and copies values between those editors and
 * the contract's field records. SetContract stores the contract and the editable flag, BuildLayout
 * then recreates a DevExpress LayoutControl with one editor per field type, and FillData loads the
 * stored field values into them. Each editor's Tag holds an EditorData with its field type, a
 * getter and setter matched to the editor kind, and the field record it is bound to, if any.
 * m_editorDictionary links field types to these editors and is shared by BuildLayout, FillData and
 * Save, so Save and RejectChanges need an earlier SetContract.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Contract.Forms {
    public partial class ContractFieldControl : UserControl {
        /// <summary>
        /// The contract from the last SetContract call; Save adds and removes field records on its
        /// ContractFields collection, and RejectChanges reloads from it.
        /// </summary>
        private ts_DataPersContract m_contract;

        /// <summary>
        /// Holds only the editors of the current layout, since each BuildLayout clears it before
        /// adding new ones.
        /// </summary>
        private Dictionary<ts_DataContractFieldType, Control> m_editorDictionary;

        public ContractFieldControl() {
            InitializeComponent();

            // In design mode the constructor returns before the dictionary is created, leaving it
            // null.
            if( DesignUtilities.InDesignMode ) {
                return;
            }

            m_editorDictionary = new Dictionary<ts_DataContractFieldType, Control>();
        }

        /// <summary>
        /// Does nothing unless editable, which includes any call before SetContract because
        /// m_isEditable starts false. An editor whose value is null, or an unchecked CheckEdit,
        /// counts as an empty field and its bound record is deleted. Any other value is written to
        /// the bound record, which is created on first use from the current connection and linked
        /// to the contract and field type.
        /// </summary>
        public void Save() {
            if( !m_isEditable )
                return;

            foreach( KeyValuePair<ts_DataContractFieldType, Control> pair in m_editorDictionary ) {
                Control c = pair.Value;
                EditorData data = (EditorData)c.Tag;
                object v = data.GetData( c );

                // A false Bool is therefore stored as no record rather than as a record holding
                // false: a box loaded checked and then cleared deletes its record.
                if( v == null || ( c is CheckEdit && v.Equals( false ) ) ) { // delete it
                    if( data.Data != null ) {
                        data.Data.Delete();
                        m_contract.ContractFields.Remove( data.Data );

                        // Unbinding lets a later Save create a fresh record if the user fills this
                        // editor again.
                        data.Data = null;
                    }
                } else {
                    if( data.Data == null ) {
                        data.Data = new ts_DataContractField_C( ts_evt.aktConnection ).GetNew();
                        data.Data.PersContract = m_contract;
                        data.Data.ContractFieldType = pair.Key;
                        m_contract.ContractFields.Add( data.Data );
                    }

                    data.Data.DataValue = data.GetData( c );
                    data.Data.Save();
                }
            }
        }

        /// <summary>
        /// Discards unsaved edits by rebuilding the editors and reloading the stored values; it
        /// passes m_contract back into SetContract, so a contract must have been set before.
        /// </summary>
        public void RejectChanges() {
            SetContract( m_contract, m_isEditable );
        }

        /// <summary>
        /// The flag is stored before BuildLayout because BuildLayout reads it to enable or disable
        /// each editor, and the layout must exist before FillData, which looks editors up in the
        /// dictionary.
        /// </summary>
        public void SetContract( [NotNull]ts_DataPersContract contract, bool isEditable ) {
            Requires.NotNull( contract, "contract" );

            m_contract = contract;
            m_isEditable = isEditable;

            BuildLayout( contract.ContractType );
            FillData( contract );
        }

        /// <summary>
        /// Records whose field type has no editor in the current layout are skipped. Memo editors
        /// are resized only after all values are set, because the height is measured from the
        /// loaded text.
        /// </summary>
        private void FillData( ts_DataPersContract contract ) {
            foreach( ts_DataContractField field in contract.ContractFields ) {
                Control control;
                if( !m_editorDictionary.TryGetValue( field.ContractFieldType, out control ) )
                    continue;

                EditorData data = (EditorData)control.Tag;
                data.Data = field;
                data.SetData( control, field.DataValue );
            }

            foreach( MemoEdit edit in m_editorDictionary.Values.OfType<MemoEdit>() ) {
                AdjustMemoSize( edit );
            }
        }

        /// <summary>
        /// Read only by BuildLayout, so a change takes effect at the next SetContract or
        /// RejectChanges; zero or less leaves the layout's own caption sizing.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public int TextToControlDistance {
            get;
            set;
        }

        /// <summary>
        /// Replaced on every rebuild; the previous instance is disposed first.
        /// </summary>
        private LayoutControl lc;
        
        /// <summary>
        /// Decides both whether editors are enabled and whether Save writes anything.
        /// </summary>
        private bool m_isEditable;

        /// <summary>
        /// Adds one item per field type in the order of the contract type's collection, with the
        /// caption from CategoryName and, when Note is set, an info icon whose tooltip shows it; a
        /// trailing empty item takes the remaining space. BeginUpdate and EndUpdate sit in try and
        /// finally so the layout is ended even when GetControl throws for an unknown data type.
        /// </summary>
        private void BuildLayout( ts_DataPersContractType contractType ) {
            m_editorDictionary.Clear();
            // Drops the previous LayoutControl together with its editors. The old layout control
            // is removed and disposed, which disposes its editors too.
            LayoutControl oldLayout = lc;
            Controls.Clear();
            if( oldLayout != null )
                oldLayout.Dispose();

            lc = new LayoutControl();
            lc.OptionsView.UseSkinIndents = false;
            lc.Dock = DockStyle.Fill;
            Controls.Add( lc );

            lc.BeginUpdate();
            try {
                lc.Root.GroupBordersVisible = false;

                foreach( ts_DataContractType_ContractFieldType lt in contractType.ContractFieldTypes ) {
                    var estWidth = 2; // estimated sizes of all decorations, if any

                    LayoutControlItem lci = lc.Root.AddItem();
                    lci.Padding = new DevExpress.XtraLayout.Utils.Padding( 0, 0, 0, 3 );

                    Control cont = GetControl( lt.ContractFieldType );
                    cont.Name = "editor_" + lt.ContractFieldType.CategoryCode;
                    lci.Control = cont;
                    
                    lci.Text = lt.ContractFieldType.CategoryName;
                    if( !string.IsNullOrEmpty( lt.ContractFieldType.Note ) ) {
                        lci.OptionsToolTip.IconToolTip = lt.ContractFieldType.Note;
                        lci.Image = ImageResources.Info_12x12;
                        lci.ImageAlignment = System.Drawing.ContentAlignment.MiddleRight;
                        estWidth += lci.ImageToTextDistance;
                    }

                    if( cont is MemoEdit ) {
                        AppendSpecialMemoEditSettings( lci, (MemoEdit)cont );
                    }

                    // Caption width available is TextToControlDistance minus estWidth. Example
                    // with 120 and estWidth 2: a caption 80 wide gets a gap of 120 - 80 - 2 = 38;
                    // a caption 250 wide gets ceil(250 / 118) = 3 lines, a 118-pixel wrapped
                    // caption three line heights tall, and a gap of 0 without an icon.
                    if( TextToControlDistance > 0 ) {
                        lci.TextAlignMode = TextAlignModeItem.CustomSize;
                        if( lci.TextSize.Width > TextToControlDistance - estWidth ) {
                            // This deals with the case when the text is too long to fit into horizontal space provided.
                            // This is MORE THAN SPECIFIED distance as opposed to setting TextToControlDistance = TextToControlDistance - TextSize.Width below.
                            var lineHeight = lci.TextSize.Height;
                            var headerLinesCount = (int)Math.Ceiling( lci.TextSize.Width / (double)( TextToControlDistance - estWidth ) );
                            lci.TextAlignMode = TextAlignModeItem.AutoSize;
                            lci.TextSize = new System.Drawing.Size( TextToControlDistance - estWidth, lineHeight * headerLinesCount );
                            lci.AppearanceItemCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
                            lci.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
                            lci.TextToControlDistance = estWidth - 2;
                        } else {
                            lci.TextToControlDistance = TextToControlDistance - lci.TextSize.Width - 2;
                        }
                    }

                    // Non-editable mode disables the editors instead of making them read-only.
                    cont.Enabled = m_isEditable;

                    // Add throws if the same field type appears twice in the contract type's list.
                    m_editorDictionary.Add( lt.ContractFieldType, cont );
                }

                // fill out the remainder
                {
                    var emptySpaceItem = new EmptySpaceItem();
                    lc.Root.Add( emptySpaceItem );
                }
            } finally {
                lc.EndUpdate();
            }
        }

        /// <summary>
        /// Puts the caption and info icon at the top so they stay beside the first line of a tall
        /// memo.
        /// </summary>
        private void AppendSpecialMemoEditSettings( LayoutControlItem lci, MemoEdit control ) {
            lci.ImageAlignment = System.Drawing.ContentAlignment.TopRight;
            lci.AppearanceItemCaption.TextOptions.VAlignment = VertAlignment.Top;
        }

        /// <summary>
        /// Measures the text wrapped at the memo's client width, then adds the border size (Height
        /// minus client height) and 5 pixels. The result is capped so the memo ends 10 pixels above
        /// the bottom of this control, and its layout item is made 5 pixels taller. Example: text
        /// 45 high, border 4 gives 54; with Top 100 and a client height of 150, 154 exceeds 140, so
        /// the height becomes 40.
        /// </summary>
        private void AdjustMemoSize( MemoEdit me ) {
            Size prefSize = me.ClientSize;
            prefSize = new Size( prefSize.Width, int.MaxValue );
            TextFormatFlags flags = TextFormatFlags.WordBreak;

            const int additionalTextHeight = 5; // give some extra estate

            var fudge = me.Height - me.ClientSize.Height;
            string text = me.Text;
            // An empty memo is measured as two lines so it still shows at least two lines of
            // height.
            if( string.IsNullOrEmpty( text ) )
                text = "A\r\nA";

            prefSize = TextRenderer.MeasureText( text, me.Font, prefSize, flags );

            int newheight = prefSize.Height + fudge + additionalTextHeight;

            if( me.Top + newheight > this.ClientSize.Height - 10 ) {
                newheight = this.ClientSize.Height - 10 - me.Top;
            }

            me.Height = newheight;
            lc.GetItemByControl( me ).Height = newheight + 5;
        }

        /// <summary>
        /// Char, Int and Float use a ButtonEdit with its buttons removed, so it behaves as a plain
        /// text box; Int and Float add a numeric mask and allow null input. Memo uses a MemoEdit,
        /// Bool a captionless CheckEdit and Date a clearable DateEdit in short date format. Any
        /// other DataType throws ArgumentOutOfRangeException.
        /// </summary>
        private Control GetControl( ts_DataContractFieldType fieldType ) {
            EditorData data = new EditorData { FieldType = fieldType };
            Control ret;
            switch( fieldType.DataType ) {
                case FieldDataType.Char: {
                    ButtonEdit ee = new ButtonEdit();
                    ee.Properties.Buttons.Clear();
                    ee.MakeNullableEditor();

                    data.GetData = GetTextEditData;
                    data.SetData = SetTextEditData;

                    ret = ee;
                    break;
                }
                case FieldDataType.Memo: {
                    MemoEdit ee = new MemoEdit();

                    data.GetData = GetMemoEditData;
                    data.SetData = SetMemoEditData;

                    ret = ee;
                    break;
                }
                case FieldDataType.Int: {
                    ButtonEdit ee = new ButtonEdit();
                    ee.Properties.Buttons.Clear();
                    ee.MakeNullableEditor();
                    ee.Properties.Mask.MaskType = MaskType.Numeric;
                    ee.Properties.Mask.EditMask = "d";
                    ee.Properties.Mask.UseMaskAsDisplayFormat = true;
                    ee.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
                    ee.EditValue = null;

                    data.GetData = GetIntegerEditData;
                    // Int and Float share the text setter: the stored value goes into EditValue as
                    // is, and only reading parses it.
                    data.SetData = SetTextEditData;

                    ret = ee;
                    break;
                }
                case FieldDataType.Float: {
                    ButtonEdit ee = new ButtonEdit();
                    ee.Properties.Buttons.Clear();
                    ee.MakeNullableEditor();
                    ee.Properties.Mask.MaskType = MaskType.Numeric;
                    ee.Properties.Mask.EditMask = "f";
                    ee.Properties.Mask.UseMaskAsDisplayFormat = true;
                    ee.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
                    ee.EditValue = null;

                    data.GetData = GetFloatEditData;
                    data.SetData = SetTextEditData;

                    ret = ee;
                    break;
                }
                case FieldDataType.Bool: {
                    CheckEdit ee = new CheckEdit {
                                                     Text = string.Empty,
                                                     Checked = false
                                                 };

                    data.GetData = GetCheckEditData;
                    data.SetData = SetCheckEditData;
                    ret = ee;
                    break;
                }
                case FieldDataType.Date: {
                    DateEdit ee = new DateEdit();
                    ee.MakeNullableEditor();

                    ee.Properties.ShowClear = true;
                    ee.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
                    ee.Properties.EditMask = "d";
                    ee.Properties.DisplayFormat.FormatString = "d";
                    ee.EditValue = null;

                    data.GetData = GetDateEditData;
                    data.SetData = SetDateEditData;

                    ret = ee;
                    break;
                }
                default:
                    throw new ArgumentOutOfRangeException( "fieldType.DataType" );
            }

            ret.Tag = data;
            return ret;
        }

        private void SetDateEditData( Control c, object data ) {
            DateEdit de = (DateEdit)c;
            de.EditValue = data;
        }

        private object GetDateEditData( Control c ) {
            DateEdit de = (DateEdit)c;
            return de.EditValue;
        }

        private void SetCheckEditData( Control c, object data ) {
            CheckEdit de = (CheckEdit)c;
            // A stored value that is not a bool, including null, shows as unchecked.
            de.Checked = data is bool ? (bool)data : false;
        }

        private object GetCheckEditData( Control c ) {
            CheckEdit de = (CheckEdit)c;
            return de.Checked;
        }

        /// <summary>
        /// Returns null for a null EditValue, empty text or text that is not an integer in the
        /// current culture, so Save deletes the record in each of these cases. Example: "12" gives
        /// 12, "" gives null.
        /// </summary>
        private object GetIntegerEditData( Control c ) {
            TextEdit de = (TextEdit)c;
            if( de.EditValue == null ) {
                return null;
            }
            string text = de.EditValue.ToString();
            if( string.IsNullOrEmpty( text ) )
                return null;

            int res;
            if( !int.TryParse( text, NumberStyles.Integer, CultureInfo.CurrentCulture, out res ) )
                return null;

            return res;
        }

        /// <summary>
        /// Same rules as the integer getter, parsing a double with NumberStyles.Number, which
        /// accepts a decimal point, thousands separators and a sign but no exponent.
        /// </summary>
        private object GetFloatEditData( Control c ) {
            TextEdit de = (TextEdit)c;
            if( de.EditValue == null ) {
                return null;
            }
            string text = de.EditValue.ToString();
            if( string.IsNullOrEmpty( text ) )
                return null;

            double res;
            if( !double.TryParse( text, NumberStyles.Number, CultureInfo.CurrentCulture, out res ) )
                return null;

            return res;
        }

        private object GetMemoEditData( Control c ) {
            MemoEdit de = (MemoEdit)c;
            return de.EditValue;
        }

        private void SetMemoEditData( Control c, object data ) {
            MemoEdit me = (MemoEdit)c;
            me.EditValue = data;
        }

        private void SetTextEditData( Control c, object data ) {
            TextEdit de = (TextEdit)c;
            de.EditValue = data;
        }

        private object GetTextEditData( Control c ) {
            TextEdit te = (TextEdit)c;
            return te.EditValue;
        }

        /// <summary>
        /// Kept in each editor's Tag: Data is the bound field record, null until FillData finds a
        /// stored record or Save creates one, and Save sets it back to null after deleting it.
        /// </summary>
        private class EditorData {
            public ts_DataContractFieldType FieldType {
                get; set;
            }

            public Func<Control, object> GetData {
                get; set;
            }

            public Action<Control, object> SetData {
                get; set;
            }

            public ts_DataContractField Data {
                get; set;
            }
        }
    }
}
