namespace Jalbeno.DataClasses.Formulas.Settings
{
    /// <summary>Settings of a travel time account: so many travel minutes make one service.</summary>
    public class TravelTimeSettings
    {
        public int NumberOfTravelMinutesAsService { get; set; }
    }
}
