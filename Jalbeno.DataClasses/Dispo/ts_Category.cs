namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// The category of an activity type (ts_DataAuffTyp.Category): a performance (the parts name it
    /// Performance, Production, Vorstellung, Serienspiel or Sales) or another activity.
    /// </summary>
    public enum ts_Category
    {
        Other = 0,
        Performance = 1,
        Production = Performance,
        Vorstellung = Performance,
        Serienspiel = Performance,
        Sales = Performance,
        /// <summary>The daily tasks of the staff planning (their activities are tasks of a day).</summary>
        Tagesaufgabe = 2,
        DailyActivity = Tagesaufgabe,
        TimeJob = Tagesaufgabe,
        Aufgaben = Tagesaufgabe,
        Zusatzqualifikation = 3
    }
}
