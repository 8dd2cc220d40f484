using System;

namespace Jalbeno
{
    /// <summary>The text of enum values, for every namespace of the program.</summary>
    public static class EnumTextExtensions
    {
        /// <summary>The name of the value.</summary>
        public static string ConvertToString(this Enum value)
        {
            return value.ToString();
        }
    }
}
