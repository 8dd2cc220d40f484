using Jalbeno.DataClasses;

namespace Jalbeno.Order.Settings
{
    /// <summary>A delivery address to choose for orders: its name and the address text. It is saved with the settings as a whole.</summary>
    public class DeliveryAddress : IDataClass
    {
        public string Name { get; set; }

        public string Address { get; set; }

        /// <summary>The row is saved with the settings, so saving it alone always succeeds.</summary>
        public bool Save(out string message)
        {
            message = string.Empty;
            return true;
        }

        public bool IsNew
        {
            get { return false; }
        }

        public bool IsDirty
        {
            get { return false; }
        }

        /// <summary>Removing the row from its list is enough, so deleting always succeeds.</summary>
        public bool Delete()
        {
            return true;
        }

        public void RejectChanges()
        {
        }
    }
}
