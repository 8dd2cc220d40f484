using System.Drawing;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core
{
    /// <summary>A page of a person's details: its caption, icon and place, whether the user may read it, the person it shows and what shows the page.</summary>
    public interface IPersonTabControl
    {
        string Caption { get; }

        Image Image { get; }

        int Sort { get; }

        bool HasReadPermission { get; }

        ts_DataPersonal Person { get; set; }

        /// <summary>The control (or form) the page is shown in.</summary>
        IPersonControl ParentContainer { get; set; }

        void Save();

        void RejectChanges();
    }
}
