/*
 * Extension methods that configure DevExpress LookUpEdit controls: preselecting the first row,
 * reading the value as a struct, binding an enum or a list to a single shown column, and finding
 * editor buttons by a string Tag. The lazy SetData overload stores a list-producing delegate in
 * the control's Tag. Its two private handlers read that delegate back and fill DataSource on the
 * first Enter or EditValueChanged that finds DataSource still null. Any later write to Tag or
 * DataSource changes that behaviour.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Forms.Extensions
{
    public static class LookUpEditExtensions
    {
        public const string ButtonNew = "ButtonNew";
        public const string ButtonDelete = "ButtonDelete";
        public const string ButtonEdit = "ButtonEdit";

        /// <summary>
        /// Returns without change when DataSource is null or yields no non-null items. With no
        /// ValueMember, the row object itself becomes EditValue; otherwise the ValueMember field of
        /// row 0 is read through GetDataSourceValue.
        /// </summary>
        public static void SelectFirstItem(this LookUpEdit cbo)
        {
            if (cbo.Properties.DataSource == null)
                return;

            // OfType<object> drops null entries, so a list holding only nulls counts as empty
            // here.
            var ds = ((IEnumerable) cbo.Properties.DataSource).OfType<object>();
            if (!ds.Any())
                return;

            if (string.IsNullOrEmpty(cbo.Properties.ValueMember))
                cbo.EditValue = ds.FirstOrDefault();
            else
                cbo.EditValue = cbo.Properties.GetDataSourceValue(cbo.Properties.ValueMember, 0);
        }

        /// <summary>
        /// EditValue unboxed to T; a null EditValue, as before anything is selected, reads as
        /// default(T) instead of throwing.
        /// </summary>
        public static T EditValueOrDefault<T>(this LookUpEdit cbo) where T : struct
        {
            // Unboxing needs the exact boxed type, so a boxed int read as long throws
            // InvalidCastException.
            return cbo.EditValue == null ? default(T) : (T)cbo.EditValue;
        }

        /// <summary>
        /// Binds the enum's entries so that Key is the stored value and Value is the only shown
        /// column, with no header and null input disallowed. The first entry is preselected.
        /// </summary>
        public static void SetEnum<T>(this LookUpEdit cbo) where T : struct
        {
            var values = ts_Tools.EnumToList<T>();

            cbo.Properties.Columns.Clear();
            cbo.Properties.Columns.Add(new LookUpColumnInfo("Value"));
            cbo.Properties.ShowHeader = false;
            cbo.Properties.DataSource = values;
            cbo.Properties.ValueMember = "Key";
            cbo.Properties.DisplayMember = "Value";
            cbo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            // First() throws InvalidOperationException when EnumToList returns no entries.
            cbo.EditValue = values.First().Key;
        }

        /// <summary>Shows the data source (set later) by the member.</summary>
        public static void SetData(this LookUpEdit cbo, string displayMember)
        {
            // The cast picks the IList overload, since a bare null would be ambiguous with the
            // Func<IList> overload.
            SetData(cbo, displayMember, (IList)null);
        }

        /// <summary>
        /// ValueMember is left as it was, so what EditValue holds depends on earlier configuration.
        /// </summary>
        public static void SetData(this LookUpEdit cbo, string displayMember, IList list)
        {
            cbo.Properties.Columns.Clear();
            cbo.Properties.Columns.Add(new LookUpColumnInfo(displayMember));
            cbo.Properties.ShowHeader = false;
            cbo.Properties.DataSource = list;
            cbo.Properties.DisplayMember = displayMember;
        }

        /// <summary>
        /// Overwrites any earlier Tag. DataSource is not cleared, so if one is already set, the
        /// delegate never runs.
        /// </summary>
        public static void SetData(this LookUpEdit cbo, string displayMember, System.Func<IList> datasourceFunc)
        {
            cbo.Properties.Columns.Clear();
            cbo.Properties.Columns.Add(new LookUpColumnInfo(displayMember));
            cbo.Properties.ShowHeader = false;
            cbo.Tag = datasourceFunc;
            // Each call adds both handlers again. Once DataSource is non-null, every handler call
            // returns early.
            cbo.Enter += CBOOnEnter;
            cbo.EditValueChanged += CBOOnEditValueChanged;
            cbo.Properties.DisplayMember = displayMember;
        }

        /// <summary>
        /// Fills the data source when EditValue is set before the user ever enters the control.
        /// </summary>
        private static void CBOOnEditValueChanged(object sender, System.EventArgs eventArgs)
        {
            var cbo = sender as LookUpEdit;
            if (cbo == null)
                return;
            var datasourceFunc = cbo.Tag as System.Func<IList>;
            if (datasourceFunc == null)
                return;

            //Datasource schon initialisiert?
            if (cbo.Properties.DataSource != null)
                return;

            // If the delegate returns null, DataSource stays null and the next Enter or value
            // change calls it again.
            cbo.Properties.DataSource = datasourceFunc.Invoke();
        }

        private static void CBOOnEnter(object sender, System.EventArgs eventArgs)
        {
            var cbo = sender as LookUpEdit;
            if (cbo == null)
                return;
            var datasourceFunc = cbo.Tag as System.Func<IList>;
            if (datasourceFunc == null)
                return;

            //Datasource schon initialisiert?
            if (cbo.Properties.DataSource != null)
                return;

            //Initialisiere Datenquelle
            cbo.Properties.DataSource = datasourceFunc.Invoke();
        }

        /// <summary>
        /// Returns the first button whose Tag is a string equal to tag, or null. Buttons with a
        /// non-string Tag read as null, so they match when tag is null.
        /// </summary>
        public static EditorButton FindButtonByTagString(this LookUpEdit cbo, string tag)
        {
            return cbo.Properties.Buttons.OfType<EditorButton>().FirstOrDefault(n => n.Tag as string == tag);
        }
    }
}
