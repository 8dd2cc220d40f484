namespace Jalbeno.DataClasses.Formulas.Settings
{
    /// <summary>Settings of an anniversary model: contracts of a person separated by at most MaxDays count as one employment.</summary>
    public class JubileeCalculationModelSettings
    {
        public int MaxDays { get; set; }
    }
}
