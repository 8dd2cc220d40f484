namespace Jalbeno.DataClasses
{
    public abstract partial class ts_DataClass
    {
        /// <summary>Rows compare as <see cref="Equals"/> does (same class and key); null equals only null.</summary>
        public static bool operator ==(ts_DataClass left, ts_DataClass right)
        {
            return ReferenceEquals(left, right) || (!ReferenceEquals(left, null) && left.Equals(right));
        }

        public static bool operator !=(ts_DataClass left, ts_DataClass right)
        {
            return !(left == right);
        }
    }
}
