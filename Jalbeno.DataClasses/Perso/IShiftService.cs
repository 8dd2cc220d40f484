namespace Jalbeno.DataClasses.Perso
{
    /// <summary>What duty roster entries count for time accounts.</summary>
    public interface IShiftService
    {
        /// <summary>The days or minutes the entry books to the account (inDays: days; null: as the account's unit says).</summary>
        double GetCalculatableDaysOrMinutes(IDataDienstplanEintrag entry, ts_DataZeitkonten timeAccount, bool addDaysByWorkPercent, bool? inDays = null);
    }
}
