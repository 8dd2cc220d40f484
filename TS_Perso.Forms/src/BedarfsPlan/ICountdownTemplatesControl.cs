using System;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso.PersBedarf;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Perso.BedarfsPlan
{
    /// <summary>The list of a production's count-down steps of a kind, edited in a grid.</summary>
    public interface ICountdownTemplatesControl
    {
        Control Control { get; }

        ts_DataCountDown CurrentCountDown { get; }

        bool AllowNew { get; set; }

        /// <summary>Raised when the current step changes.</summary>
        event RangeEventHandler fg_AfterRowColChange;

        /// <summary>Raised when a new step is to be made (the handler gives it).</summary>
        event AddingNewEventHandler bs_AddingNew;

        event EventHandler CountDownDeleted;

        void InitCdGrid();

        void Fill(ts_DataStueck production, ts_DataCountDownArt countDownType, ts_DataGroup ownerGroup);

        void Clear();

        void SaveData();
    }
}
