namespace Jalbeno.Core.Services
{
    /// <summary>A status of a validation type (ObjectStatus, a value of the validated object's status enum) at its place Sort.</summary>
    public class ValidationStatus
    {
        public ValidationStatus(object objectStatus, int sort)
        {
            ObjectStatus = objectStatus;
            Sort = sort;
        }

        public object ObjectStatus { get; private set; }

        public int Sort { get; private set; }
    }
}
