namespace Jalbeno.Framework
{
    public delegate void StatusChangedEventHandler(object sender, StatusChangedEventArgs e);
}
