namespace Jalbeno.Contract.DocumentBuilder
{
    using System.Collections.Generic;

    using Jalbeno.DataClasses.Dispo;

    /// <summary>
    /// Parameter for the builder.
    /// </summary>
    public class ContractDataSheetBuilderParameters
    {
        /// <summary>
        /// Gets or sets a file path for the document template.
        /// </summary>
        public string TemplateFile { get; set; }

        /// <summary>
        /// Gets or sets a list of seasons to calculate the data.
        /// <remarks>If set to null, the seasons will be determine automatically based on the contract period.</remarks>
        /// </summary>
        public IEnumerable<ts_DataSpielzeit> Seasons { get; set; }
    }
}
