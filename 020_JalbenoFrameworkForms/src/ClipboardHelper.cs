using System.Windows.Forms;

namespace Jalbeno.Framework.Forms
{
    public static class ClipboardHelper
    {
        /// <summary>
        /// The value is handed to Clipboard.SetDataObject as it is.
        /// </summary>
        public static void SetData<T>(T data)
        {
            Clipboard.SetDataObject(data);
        }

        /// <summary>
        /// Returns defaultValue when the clipboard is empty or holds no data in the format of T.
        /// </summary>
        /// <summary>The data of the object in the format of T; default when it holds none.</summary>
        public static T GetData<T>(this IDataObject dataObject)
        {
            object data = dataObject.GetData(typeof(T));
            return data == null ? default(T) : (T)data;
        }

        public static T GetData<T>(T defaultValue = default(T))
        {
            var clipboardDataObject = Clipboard.GetDataObject();
            if (clipboardDataObject == null)
                return defaultValue;
            var data = clipboardDataObject.GetData(typeof(T));
            if (data == null)
                return defaultValue;
            return (T)data;
        }
    }
}
