namespace Jalbeno.DataClasses.Global
{
    /// <summary>The data classes search conditions (lCase) are made for; their table is the default table of a condition.</summary>
    public enum DataClass
    {
        /// <summary>Persons: the table Personal, named PersH in the conditions.</summary>
        ts_DataPersonal = 0,

        /// <summary>Addresses: the table Address, named ABPersAdresse in the conditions.</summary>
        ABPersAdresse = 1
    }
}
