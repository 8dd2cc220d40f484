namespace Jalbeno.Core.FieldConverter.Converter.Contract
{
    /// <summary>The parameters of a contract data sheet template (ts_DataTemplate.TemplateParameter).</summary>
    public class ContractDataSheetParameter
    {
        /// <summary>True when the seasons of the sheet are asked for before it is printed.</summary>
        public bool ShowSeasonPicker { get; set; }
    }
}
