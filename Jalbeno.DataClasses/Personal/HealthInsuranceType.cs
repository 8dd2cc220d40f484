namespace Jalbeno.DataClasses.Personal
{
    /// <summary>How a person is insured for health: statutory, voluntarily in a statutory fund, or privately.</summary>
    public enum HealthInsuranceType
    {
        Invalid = 0,
        Statutory = 1,
        Voluntary = 2,
        Private = 3
    }
}
