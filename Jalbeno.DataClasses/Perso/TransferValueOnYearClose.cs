namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Whether a time account's balance is carried over or paid out at the year's close: not, by its settings, or as the user is asked.</summary>
    public enum TransferValueOnYearClose
    {
        No = 0,
        Yes = 1,
        Ask = 2
    }
}
