namespace Jalbeno.DataClasses
{
    /// <summary>What a <see cref="ts_DataClass.DeleteDelegate"/> answers: whether the row may be deleted, and why not.</summary>
    public class DeleteDelegateArgs
    {
        public DeleteDelegateArgs()
        {
            CanDelete = true;
        }

        public bool CanDelete { get; set; }

        public bool Cancel { get; set; }

        public string Message { get; set; }
    }
}
