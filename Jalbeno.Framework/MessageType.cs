namespace Jalbeno.Framework
{
    /// <summary>How serious a <see cref="Message"/> is.</summary>
    public enum MessageType
    {
        UserInformation = 0,
        Warning = 1,
        Error = 2,
        Information = UserInformation,
        information = UserInformation,
        Critical = 3,
        Info = UserInformation,
        /// <summary>A note for finding faults, not for the user.</summary>
        Debug = 4
    }
}
