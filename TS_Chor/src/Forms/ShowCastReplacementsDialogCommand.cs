/*
 * Command that opens the cast replacements form for an activity. Its parameter is a string-keyed
 * dictionary. CanExecute accepts it only when "activity" holds a ts_DataAuff and "owner" holds a
 * ts_DataGroup. Execute reads the same keys plus "role" and shows frmCastReplacements modally.
 * Configure takes no settings.
 */
using Jalbeno.Core.Commands;
using Jalbeno.DataClasses.Security;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Chor.Forms
{
    [UsedImplicitly]
    public class ShowCastReplacementsDialogCommand : ICommand, IConfigurable<ICommandConfiguration>
    {
        public void Configure(ICommandConfiguration configuration)
        {

        }

        public bool CanExecute(object parameter)
        {
            var values = parameter as System.Collections.Generic.IDictionary<string, object>;
            if (values == null)
            {
                return false;
            }
            // GetOrDefault together with the as casts turns both a missing key and a value of the
            // wrong type into null, so either case disables the command.
            ts_DataAuff activity = values.GetOrDefault("activity") as ts_DataAuff;
            ts_DataGroup owner = values.GetOrDefault("owner") as ts_DataGroup;
            if (activity == null || owner == null)
            {
                return false;
            }
            return true;
        }

        public void Execute(object parameter)
        {
            var values = parameter as System.Collections.Generic.IDictionary<string, object>;
            if (values == null)
            {
                return;
            }
            ts_DataAuff activity = values.GetOrDefault("activity") as ts_DataAuff;
            ts_DataGroup owner = values.GetOrDefault("owner") as ts_DataGroup;
            ts_DataBesetzungStd role = values.GetOrDefault("role") as ts_DataBesetzungStd;

            var form = new frmCastReplacements(activity,owner,role);
            form.ShowDialog();
        }
    }
}
