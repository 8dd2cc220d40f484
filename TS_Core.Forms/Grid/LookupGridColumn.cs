using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>A column whose value is chosen from a list (see <see cref="GridColumnLookupConfiguration"/>).</summary>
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
            object source = Configuration.DynamicDataSource != null ? Configuration.DynamicDataSource(data) : Configuration.DataSource;
            return source as IList ?? (source as IEnumerable ?? new object[0]).Cast<object>().ToList();
        }

        /// <summary>The text a choice is shown with.</summary>
        public string GetText(object choice)
        {
            if (choice == null)
            {
                return string.Empty;
            }
            PropertyDescriptor property = string.IsNullOrEmpty(Configuration.DisplayMember) ? null : TypeDescriptor.GetProperties(choice)[Configuration.DisplayMember];
            return Convert.ToString(property == null ? choice : property.GetValue(choice));
        }

        public override object GetValue(object data)
        {
            return GetText(base.GetValue(data));
        }
    }
}
