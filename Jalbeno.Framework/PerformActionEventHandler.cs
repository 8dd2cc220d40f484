namespace Jalbeno.Framework
{
    /// <summary>Performs the action of a check object; false when it failed.</summary>
    public delegate bool PerformActionEventHandler<T>(object sender, PerformActionEventArgs<T> e);
}
