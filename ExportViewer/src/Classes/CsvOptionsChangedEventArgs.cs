/*
 * Event data carrying two flags, the check states for the group panel and the find panel, set once
 * in the constructor and read-only afterwards.
 */
using System;

namespace ClassLibrary.Classes {
    public class CsvOptionsChangedEventArgs : EventArgs {
        public bool CheckStateGroupPanel { get; private set; }
        public bool CheckStateFindPanel { get; private set; }
        public CsvOptionsChangedEventArgs(bool checkStateGroupPanel, bool checkStateFindPanel) {
            CheckStateGroupPanel = checkStateGroupPanel;
            CheckStateFindPanel = checkStateFindPanel;
        }
    }
}
