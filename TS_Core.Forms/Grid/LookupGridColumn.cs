using System;
using System.Collections;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>A column whose value is chosen from a list (see <see cref="GridColumnLookupConfiguration"/>), or typed as a choice's text.</summary>
    public class LookupGridColumn : GridColumn
    {
        public LookupGridColumn(string name, string caption, Type dataType, int width, GridColumnLookupConfiguration configuration)
            : base(name, caption, dataType, width)
        {
            Configuration = configuration;
        }

        public GridColumnLookupConfiguration Configuration { get; private set; }

        /// <summary>The choices for the row's object.</summary>
        public IList GetChoices(object data)
        {
            return Configuration.GetValues(data);
        }

        /// <summary>The text a choice is shown with.</summary>
        public string GetChoiceText(object choice)
        {
            return choice == null ? string.Empty : Configuration.GetDisplayText(choice);
        }

        public override object GetValue(object data)
        {
            return Configuration.GetText(data, base.GetValue(data));
        }

        /// <summary>
        /// Writes the chosen value (with ValueMember its member); a typed text writes the choice whose text it
        /// is (or, with AutoComplete, begins with it), an empty one null where AllowNull; an unknown text changes nothing.
        /// </summary>
        public override void SetValue(object data, object value)
        {
            string text = value as string;
            if (value != null && text == null)
            {
                base.SetValue(data, Configuration.ValueOf(value));
                return;
            }
            object choice;
            if (Configuration.TryGetValue(data, text, out choice))
                base.SetValue(data, choice);
        }

        public override void SetText(object item, string text)
        {
            SetValue(item, text);
        }
    }
}
