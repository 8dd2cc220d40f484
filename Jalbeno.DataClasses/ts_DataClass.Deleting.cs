namespace Jalbeno.DataClasses
{
    public abstract partial class ts_DataClass
    {
        /// <summary>Asked before a row is deleted: the handler may refuse (Cancel) and say why (Message).</summary>
        public delegate void DeleteDelegate(ts_DataClass data, DeleteDelegateArgs args);
    }
}
