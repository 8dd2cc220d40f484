namespace Jalbeno.Framework
{
    /// <summary>Applies or rejects the data of a check object; false when that failed.</summary>
    public delegate bool PerformActionEventHandler<T>(object sender, PerformActionEventArgs<T> e);
}
