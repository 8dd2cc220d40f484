using Kent.Boogaart.KBCsv;

namespace Jalbeno.Core.Export
{
    /// <summary>Sets up a CSV writer.</summary>
    public static class CsvWriterExtensions
    {
        /// <summary>Gives the writer the separator and delimiter of the configuration.</summary>
        public static void Configure(this CsvWriter writer, CsvConfiguration configuration)
        {
            if (!string.IsNullOrEmpty(configuration.ValueSeparator))
                writer.ValueSeparator = configuration.ValueSeparator[0];
            if (!string.IsNullOrEmpty(configuration.ValueDelimiter))
                writer.ValueDelimiter = configuration.ValueDelimiter[0];
            writer.AlwaysDelimit = configuration.AlwaysDelimit;
        }
    }
}
