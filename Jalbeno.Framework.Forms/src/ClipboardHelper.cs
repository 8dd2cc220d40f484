using System.Windows.Forms;

namespace Jalbeno.Framework.Forms
{
    public static class ClipboardHelper
    {
        /// <summary>
        /// The value is put on the clipboard in a DataObject under its type's name (Mono's Clipboard.SetDataObject
        /// does not wrap a plain object itself, so its data did not come back).
        /// </summary>
        public static void SetData<T>(T data)
        {
            Clipboard.SetDataObject(new DataObject(data));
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
