// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit (DevExpress): settings of a
// number editor: its range, step and formats (the display format formats the shown value).
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemSpinEdit()
        {
            Increment = 1;
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
        }

        private decimal MinValue { get; set; }

        /// <summary>The largest value; with MinValue equal to it (both 0) the range is open.</summary>
        public decimal MaxValue { get; set; }

        public decimal Increment { get; set; }

        public FormatInfo DisplayFormat { get; private set; }

        public FormatInfo EditFormat { get; private set; }

        internal decimal Clamp(decimal value)
        {
            if (MinValue == MaxValue) return value;
            return value < MinValue ? MinValue : value > MaxValue ? MaxValue : value;
        }

        protected override string GetDisplayTextCore(object editValue)
        {
            var formattable = editValue as System.IFormattable;
            if (formattable != null && !string.IsNullOrEmpty(DisplayFormat.FormatString))
                return formattable.ToString(DisplayFormat.FormatString, System.Globalization.CultureInfo.CurrentCulture);
            return base.GetDisplayTextCore(editValue);
        }
    }
}
