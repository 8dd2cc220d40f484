using Jalbeno.Framework.Annotations;

namespace Jalbeno.Framework.Aspose.Word
{
    /// <summary>
    /// Extension class für FieldConverterParameters
    /// </summary>
    public static class FieldConverterParametersExtensions
    {
        /// <summary>
        /// Versucht einen Wert aus dem Dictionary als int auszulesen.
        /// </summary>
        /// <param name="parameters">Auszuwertende FieldConverterParameters</param>
        /// <param name="key">Schlüssel</param>
        /// <param name="defaultValue">Standardwert</param>
        /// <returns></returns>
        public static int GetIntParameterValue([CanBeNull] this FieldConverterParameters parameters, [NotNull] string key, int defaultValue = 0)
        {
            // A null key is rejected even when parameters is null, so a bad call fails at once
            // instead of silently returning the default.
            Requires.NotNull(key, "key");
            if (parameters == null)
                return defaultValue;

            string value;
            // A missing key and a value that does not parse as int both fall back to defaultValue,
            // so callers cannot tell them apart.
            if (!parameters.Parameters.TryGetValue(key, out value))
                return defaultValue;

            int intValue;
            if (!int.TryParse(value, out intValue))
                return defaultValue;

            return intValue;
        }
    }
}
