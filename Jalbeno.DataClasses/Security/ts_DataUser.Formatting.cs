using System;
using System.Linq;

namespace Jalbeno.DataClasses.Security
{
    public partial class ts_DataUser : IFormattable
    {
        /// <summary>The user's name; "i" gives the initials (the first letters of the parts of the name).</summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            if (format != "i")
                return ToString();
            return string.Concat((FullUserName ?? string.Empty).Split(new[] { ' ', '.', '_', '-' }, StringSplitOptions.RemoveEmptyEntries)
                                                               .Select(part => char.ToUpperInvariant(part[0])));
        }

        public string ToString(string format)
        {
            return ToString(format, null);
        }
    }
}
