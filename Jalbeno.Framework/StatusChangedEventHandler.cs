namespace Jalbeno.Framework
{
    /// <summary>Tells of the progress of a long job.</summary>
    public delegate void StatusChangedEventHandler(object sender, StatusChangedEventArgs e);
}
