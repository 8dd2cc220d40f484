namespace Jalbeno.Framework.C5
{
    /// <summary>A key with its value (the framework's copy of the C5 struct of that name).</summary>
    public struct KeyValuePair<TKey, TValue>
    {
        public KeyValuePair(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; }

        public TValue Value { get; }
    }
}
