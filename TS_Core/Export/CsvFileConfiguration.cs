using System.Collections.Generic;

namespace Jalbeno.Core.Export
{
    /// <summary>The settings of a configurable CSV export: how the file is written and its columns.</summary>
    public class CsvFileConfiguration
    {
        public CsvFileConfiguration()
        {
            CsvConfiguration = new CsvConfiguration();
            FieldConfigurations = new List<FieldConfiguration>();
        }

        public CsvConfiguration CsvConfiguration { get; set; }

        public List<FieldConfiguration> FieldConfigurations { get; set; }
    }
}
