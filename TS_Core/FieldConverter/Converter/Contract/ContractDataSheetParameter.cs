namespace Jalbeno.Core.FieldConverter.Converter.Contract
{
    /// <summary>The parameters of a contract data sheet template (ts_DataTemplate.TemplateParameter).</summary>
    public class ContractDataSheetParameter
    {
        /// <summary>The user picks the seasons before printing, instead of those of the contract's period.</summary>
        public bool ShowSeasonPicker { get; set; }
    }
}
