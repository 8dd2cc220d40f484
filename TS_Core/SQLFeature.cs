using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Core
{
    /// <summary>Makes search conditions (lCase) of the values of search controls and their SQL.</summary>
    public static class SQLFeature
    {
        /// <summary>Gives the condition the text as its value, the wildcards * and ? written as % and _.</summary>
        public static void SetWildcard(string text, ref lCase condition)
        {
            condition.wert = (text ?? string.Empty).Replace('*', '%').Replace('?', '_');
        }

        /// <summary>The conditions that must all hold; an empty text for none.</summary>
        public static string getSqlWhere(lCase[] conditions, bool qualifyFields)
        {
            if (conditions == null || conditions.Length == 0)
                return string.Empty;
            return string.Join(" AND ", conditions.Select(c => "(" + c.GetSqlWhere(qualifyFields) + ")"));
        }

        /// <summary>
        /// The condition on the field for the value of the control (a text box's text, a combo
        /// box's selected value, a checked date picker's day); null when the control holds none.
        /// </summary>
        public static lCase? GetlCase(Control control, string field, string op, DataClass dataClass, string table = null, string subSelectInField = null, string subSelectQueryField = null)
        {
            object value = ValueOf(control);
            if (value == null)
                return null;
            var condition = new lCase
            {
                DataClass = dataClass,
                returnField = field,
                DBTableName = table,
                VGO = op,
                SubSelectInField = subSelectInField,
                SubSelectQueryField = subSelectQueryField
            };
            if (value is string)
                SetWildcard((string)value, ref condition);
            else
                condition.wert = value;
            return condition;
        }

        /// <summary>The condition that one of the entries of the control's text (separated by "," or ";") is found through the sub select; an empty text for none.</summary>
        public static string getlCaseArrayListSubSelect(Control control, string field, string op, DataClass dataClass, string table, string subSelectInField, string subSelectQueryField)
        {
            var conditions = new List<string>();
            foreach (string entry in (control.Text ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(e => e.Trim()).Where(e => e.Length > 0))
            {
                var condition = new lCase
                {
                    DataClass = dataClass,
                    returnField = field,
                    DBTableName = table,
                    VGO = op,
                    SubSelectInField = subSelectInField,
                    SubSelectQueryField = subSelectQueryField
                };
                SetWildcard(entry, ref condition);
                conditions.Add(condition.GetSqlWhere(false));
            }
            return string.Join(" OR ", conditions);
        }

        private static object ValueOf(Control control)
        {
            var picker = control as DateTimePicker;
            if (picker != null)
                return picker.ShowCheckBox && !picker.Checked ? (object)null : picker.Value.Date;
            var comboBox = control as ComboBox;
            if (comboBox != null)
                return comboBox.SelectedValue;
            string text = control.Text == null ? string.Empty : control.Text.Trim();
            return text.Length == 0 ? null : text;
        }
    }
}
