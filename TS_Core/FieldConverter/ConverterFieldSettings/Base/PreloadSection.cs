namespace Jalbeno.Core.FieldConverter.ConverterFieldSettings.Base
{
    /// <summary>The data a converter field needs loaded before its values are read.</summary>
    public enum PreloadSection
    {
        None = 0,
        Contracts = 1,
        TimeAccounts = 2
    }
}
