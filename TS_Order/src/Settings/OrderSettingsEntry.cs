using Jalbeno.DataClasses;

namespace Jalbeno.Order.Settings
{
    /// <summary>
    /// A named entry of the order settings to choose for orders (ConditionOfPayment, DeliveryAddress, which
    /// add its text). It is saved with the settings as a whole.
    /// </summary>
    public abstract class OrderSettingsEntry : IDataClass
    {
        public string Name { get; set; }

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
