using System.Drawing;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>A page of a role's details that a module adds (qualifications, bonuses).</summary>
    public interface IRoleExtendingInformationPage
    {
        ts_DataBesetzungStd Role { get; set; }

        ts_DataSpielzeit Season { get; set; }

        string Caption { get; }

        Image Image { get; }

        int OrderIndex { get; }
    }
}
