using System.ComponentModel;

namespace Jalbeno.DataClasses.Global
{
    /// <summary>A data object about to be changed, with the text to tell the user; Cancel stops the change.</summary>
    public class EventArgsDataObject : CancelEventArgs
    {
        public EventArgsDataObject(ts_DataClass dataObject, string meldungstext)
        {
            DataObject = dataObject;
            Meldungstext = meldungstext;
        }

        public ts_DataClass DataObject { get; private set; }

        /// <summary>The text telling which object it is.</summary>
        public string Meldungstext { get; private set; }
    }
}
