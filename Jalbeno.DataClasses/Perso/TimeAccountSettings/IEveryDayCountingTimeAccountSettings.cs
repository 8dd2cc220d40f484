namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of an absence account that may count every day of an absence, also days without working time.</summary>
    public interface IEveryDayCountingTimeAccountSettings
    {
        bool CountEveryDay { get; }
    }
}
