namespace Jalbeno.DataClasses.Personal
{
    /// <summary>A communication entry as a vCard writes it: its kind, its text and whether it is secret.</summary>
    public interface ICommunicationEntry
    {
        ts_DataKomTyp CommunicationEntryType { get; }

        string Eintrag { get; }

        bool IsSecret { get; }
    }
}
