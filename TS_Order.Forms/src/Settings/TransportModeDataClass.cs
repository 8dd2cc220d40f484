using Jalbeno.DataClasses;

namespace Jalbeno.Order.Forms.Settings
{
    /// <summary>
    /// data class for storing the delivery modes in the settings of order
    /// </summary>
    public class TransportModeDataClass : IDataClass
    {
        #region data class specific properties

        /// <summary>
        /// get/set mode
        /// </summary>
        public string TransportMode { get; set; }

        #endregion

        #region unused properties

        /// <summary>
        /// save is not implemented
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool Save(out string message)
        {
            // Saving happens through the settings page as a whole, so a row save always reports
            // success with no message.
            message = string.Empty;
            return true;
        }

        /// <summary>
        /// new not implemented
        /// </summary>
        public bool IsNew
        {
            // Rows are never reported as new or dirty; changes are only picked up when the whole
            // list is saved.
            get { return false; }
        }

        /// <summary>
        /// dirty not needed
        /// </summary>
        public bool IsDirty
        {
            get { return false; }
        }

        /// <summary>
        /// delete not implemented
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            // Removing the row from the list is enough, so deleting always succeeds.
            return true;
        }

        /// <summary>
        /// reject not implemented
        /// </summary>
        public void RejectChanges()
        {
            // nothing to do here
        }
        #endregion
    }
}
