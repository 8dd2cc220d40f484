/*
 * A property-grid drop-down editor for flags enums. EditValue fills a CheckedListBox with one item
 * per nonzero member of FlagsType, checked where all its bits are set in the current value, then
 * blocks in DropDownControl until the list closes. Escape sets a cancel flag so the original value
 * is returned; any other close commits. On commit, the checked captions are joined with commas and
 * parsed by the type's converter, or 0 is returned if none are checked. No items appear unless
 * FlagsType is set.
 */
namespace Jalbeno.Framework.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Globalization;
    using System.Text;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using Jalbeno.Framework.Tools;

    public class FlagsEditor : UITypeEditor
    {
        /// <summary>
        /// Set on each EditValue call; the key handler uses it to close the drop-down.
        /// </summary>
        private IWindowsFormsEditorService _edSvc;
        private CheckedListBox _list;
        private Type _flagsType;
        /// <summary>
        /// Set by Escape and read after DropDownControl returns to decide whether to keep the old
        /// value.
        /// </summary>
        private bool _cancel;

        public FlagsEditor(Type flagsType)
        {
            this._flagsType = flagsType;
            this._list = new CheckedListBox();
            this._list.BorderStyle = BorderStyle.FixedSingle;
            this._list.CheckOnClick = true;
            this._list.ThreeDCheckBoxes = false;
            this._list.KeyPress += new KeyPressEventHandler(this._list_KeyPress);
        }

        public FlagsEditor() : this(null)
        {
        }

        /// <summary>
        /// Escape cancels and closes; Enter closes and keeps the current checks.
        /// </summary>
        private void _list_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\x001b':
                    this._cancel = true;
                    this._edSvc.CloseDropDown();
                    break;
                case '\r':
                    this._edSvc.CloseDropDown();
                    break;
            }
        }

        public override object EditValue(ITypeDescriptorContext ctx, IServiceProvider provider, object value)
        {
            this._edSvc = (IWindowsFormsEditorService) provider.GetService(typeof(IWindowsFormsEditorService));
            if (this._edSvc == null)
            {
                return value;
            }
            // Null becomes 0, so Convert.ToInt32 below yields an empty mask.
            if (value == null)
            {
                value = 0;
            }
            Graphics graphics = this._list.CreateGraphics();
            float listWidth = 120f;
            this._list.Items.Clear();
            if (this._flagsType != null)
            {
                int valueBits = Convert.ToInt32(value);
                foreach (KeyValuePair<Enum, string> pair in ts_Tools.GetLocalizedEnumValues(this._flagsType))
                {
                    int memberBits = Convert.ToInt32(pair.Key);
                    // Zero members are skipped because a zero mask would always test as fully set.
                    if (memberBits != 0)
                    {
                        // Checked only when every bit of the member is present; for example, value
                        // 6 with member 3 gives 6 & 3 = 2, which is not 3, so it is unchecked.
                        CheckState state = ((valueBits & memberBits) == memberBits) ? CheckState.Checked : CheckState.Unchecked;
                        string key = pair.Value;
                        // Width grows to the widest caption plus 30 pixels for the box, never
                        // below 120.
                        listWidth = Math.Max(listWidth, graphics.MeasureString(key, this._list.Font).Width + 30f);
                        this._list.Items.Add(key, state);
                    }
                }
            }
            // Allows one spare row and caps the height at 300; for example, 4 items at font height
            // 15 give 75.
            this._list.Height = Math.Min(300, (this._list.Items.Count + 1) * this._list.Font.Height);
            this._list.Width = Convert.ToInt32(Math.Ceiling((double) listWidth));
            // Reset before showing, so an Escape from an earlier edit does not cancel this one.
            this._cancel = false;
            this._edSvc.DropDownControl(this._list);
            if (!this._cancel)
            {
                StringBuilder builder = new StringBuilder();
                foreach (object checkedItem in this._list.CheckedItems)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(", ");
                    }
                    builder.Append(checkedItem.ToString());
                }
                if (builder.Length > 0)
                {
                    return TypeDescriptor.GetConverter(this._flagsType).ConvertFromString(null, CultureInfo.CurrentUICulture, builder.ToString());
                }
                // With nothing checked, a boxed int 0 is returned rather than an enum-typed value.
                return 0;
            }
            return value;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext ctx)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public Type FlagsType
        {
            get
            {
                return this._flagsType;
            }
            set
            {
                this._flagsType = value;
            }
        }
    }
}
