using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>A way of making payment orders (for a person, or for the staff planning's bookings), offered by the modules.</summary>
    public interface ICreateCashCommand
    {
        string Caption { get; }

        bool HasPermission { get; }

        /// <summary>Where the way is listed among the others.</summary>
        int Sort { get; }

        CreateCashCommandResult Run(ts_DataPersonal person);
    }
}
