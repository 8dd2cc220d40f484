using System;

namespace Jalbeno.Framework
{
    /// <summary>The progress of a long job: what it works on, how far it is (percent) and a text.</summary>
    public class StatusChangedEventArgs : EventArgs
    {
        public StatusChangedEventArgs(object item, int percent, string text = null)
        {
            Item = item;
            Percent = percent;
            Text = text;
        }

        public object Item { get; private set; }

        public int Percent { get; private set; }

        public string Text { get; private set; }
    }
}
