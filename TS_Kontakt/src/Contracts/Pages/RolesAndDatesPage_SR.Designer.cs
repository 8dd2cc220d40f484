namespace Jalbeno.Kontakt.Contracts.Pages {
    using System;

    /// <summary>Strongly typed access to the resources of RolesAndDatesPage_SR.resx.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RolesAndDatesPage_SR {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal RolesAndDatesPage_SR() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Jalbeno.Kontakt.Contracts.Pages.RolesAndDatesPage_SR", typeof(RolesAndDatesPage_SR).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AppointmentalreadyConfirmedMessage {
            get {
                return ResourceManager.GetString("AppointmentalreadyConfirmedMessage", resourceCulture);
            }
        }

        internal static string AppointmentAlreadyMovedToMessage {
            get {
                return ResourceManager.GetString("AppointmentAlreadyMovedToMessage", resourceCulture);
            }
        }

        internal static string CanNotDeleteRoleWarningMessage {
            get {
                return ResourceManager.GetString("CanNotDeleteRoleWarningMessage", resourceCulture);
            }
        }

        internal static string CanNotMoveTerminatedAppointmentMessage {
            get {
                return ResourceManager.GetString("CanNotMoveTerminatedAppointmentMessage", resourceCulture);
            }
        }

        internal static string CategoryCaption {
            get {
                return ResourceManager.GetString("CategoryCaption", resourceCulture);
            }
        }

        internal static string CoverCaption {
            get {
                return ResourceManager.GetString("CoverCaption", resourceCulture);
            }
        }

        internal static string DateCaption {
            get {
                return ResourceManager.GetString("DateCaption", resourceCulture);
            }
        }

        internal static string DeleteAppointmentFailedMessage {
            get {
                return ResourceManager.GetString("DeleteAppointmentFailedMessage", resourceCulture);
            }
        }

        internal static string IsCanceledCaption {
            get {
                return ResourceManager.GetString("IsCanceledCaption", resourceCulture);
            }
        }

        internal static string NoteCaption {
            get {
                return ResourceManager.GetString("NoteCaption", resourceCulture);
            }
        }

        internal static string PageCaption {
            get {
                return ResourceManager.GetString("PageCaption", resourceCulture);
            }
        }

        internal static string PerformanceShortText {
            get {
                return ResourceManager.GetString("PerformanceShortText", resourceCulture);
            }
        }

        internal static string PeriodCaption {
            get {
                return ResourceManager.GetString("PeriodCaption", resourceCulture);
            }
        }

        internal static string ProductionCaption {
            get {
                return ResourceManager.GetString("ProductionCaption", resourceCulture);
            }
        }

        internal static string RehearsalText {
            get {
                return ResourceManager.GetString("RehearsalText", resourceCulture);
            }
        }

        internal static string RejectChangesQuestion {
            get {
                return ResourceManager.GetString("RejectChangesQuestion", resourceCulture);
            }
        }

        internal static string RoleCaption {
            get {
                return ResourceManager.GetString("RoleCaption", resourceCulture);
            }
        }

        internal static string SaveFailMessage {
            get {
                return ResourceManager.GetString("SaveFailMessage", resourceCulture);
            }
        }

        internal static string SaveFailUnhandledExceptionMessage {
            get {
                return ResourceManager.GetString("SaveFailUnhandledExceptionMessage", resourceCulture);
            }
        }

        internal static string SelectCastDialogDescription {
            get {
                return ResourceManager.GetString("SelectCastDialogDescription", resourceCulture);
            }
        }

        internal static string SelectCastDialogDescriptionMove {
            get {
                return ResourceManager.GetString("SelectCastDialogDescriptionMove", resourceCulture);
            }
        }

        internal static string SelectCastDialogTitle {
            get {
                return ResourceManager.GetString("SelectCastDialogTitle", resourceCulture);
            }
        }

        internal static string SelectCastDialogTitleMove {
            get {
                return ResourceManager.GetString("SelectCastDialogTitleMove", resourceCulture);
            }
        }

        internal static string StatusCaption {
            get {
                return ResourceManager.GetString("StatusCaption", resourceCulture);
            }
        }

        internal static string ToDoCaption {
            get {
                return ResourceManager.GetString("ToDoCaption", resourceCulture);
            }
        }

        internal static string AddContractDateDialog_Start {
            get {
                return ResourceManager.GetString("AddContractDateDialog_Start", resourceCulture);
            }
        }

        internal static string AddContractDateDialog_End {
            get {
                return ResourceManager.GetString("AddContractDateDialog_End", resourceCulture);
            }
        }

        internal static string AddContractDateDialog_Note {
            get {
                return ResourceManager.GetString("AddContractDateDialog_Note", resourceCulture);
            }
        }
    }
}
