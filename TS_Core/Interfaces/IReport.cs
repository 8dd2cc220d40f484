using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using C1.C1Preview;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>
    /// A report of the reports view: it builds a print document for a period and the contracts
    /// chosen there, and may offer a settings control.
    /// </summary>
    public interface IReport : INotifyPropertyChanged
    {
        string Name { get; }

        /// <summary>Whether a year or season may be chosen as the period.</summary>
        bool AllowYearSeasonSelection { get; }

        /// <summary>Whether only a year or season may be chosen.</summary>
        bool AllowOnlyYearSeasonSelection { get; }

        /// <summary>Whether a document is being built.</summary>
        bool IsBusy { get; }

        /// <summary>The control that edits the report's settings; null when it has none.</summary>
        UserControl SettingsControl { get; }

        void LoadSettings();

        void SaveSettings();

        C1PrintDocument GetDocument(ReportPeriod period, IList<ts_DataPersContract> contracts, string descriptionOfSelection);

        /// <summary>Raised when a setting changes, so the view can build the document anew.</summary>
        event EventHandler SettingChanged;
    }
}
