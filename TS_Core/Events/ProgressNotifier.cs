using System;

namespace Jalbeno.Core.Events
{
    /// <summary>
    /// Announces the progress of a long-running piece of work under a source name; whoever shows
    /// progress (e.g. the main window's status bar) listens to <see cref="Changed"/>. Disposing
    /// announces the end.
    /// </summary>
    public sealed class ProgressNotifier : IDisposable
    {
        public static event EventHandler Changed;

        public ProgressNotifier(string source, int maximum = 100)
        {
            Source = source;
            Maximum = maximum;
            OnChanged();
        }

        public string Source { get; private set; }

        public int Maximum { get; private set; }

        public int Value { get; private set; }

        public string Text { get; private set; }

        public bool IsFinished { get; private set; }

        public void SetProgress(int value, string text = null)
        {
            Value = value;
            Text = text;
            OnChanged();
        }

        public void Dispose()
        {
            IsFinished = true;
            OnChanged();
        }

        private void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
