namespace Jalbeno.Kontakt.Vertraege {
    using System;

    /// <summary>Strongly typed access to the resources of frmContractConfirmation_SR.resx.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class frmContractConfirmation_SR {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal frmContractConfirmation_SR() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Jalbeno.Kontakt.Vertraege.frmContractConfirmation_SR", typeof(frmContractConfirmation_SR).Assembly);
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

        internal static string AlternateAppointment {
            get {
                return ResourceManager.GetString("AlternateAppointment", resourceCulture);
            }
        }

        internal static string AndCode {
            get {
                return ResourceManager.GetString("AndCode", resourceCulture);
            }
        }

        internal static string Canceled {
            get {
                return ResourceManager.GetString("Canceled", resourceCulture);
            }
        }

        internal static string Column_ActivityType_Caption {
            get {
                return ResourceManager.GetString("Column_ActivityType_Caption", resourceCulture);
            }
        }

        internal static string Column_Date_Caption {
            get {
                return ResourceManager.GetString("Column_Date_Caption", resourceCulture);
            }
        }

        internal static string Column_Note_Caption {
            get {
                return ResourceManager.GetString("Column_Note_Caption", resourceCulture);
            }
        }

        internal static string Column_Production_Caption {
            get {
                return ResourceManager.GetString("Column_Production_Caption", resourceCulture);
            }
        }

        internal static string Column_Role_Caption {
            get {
                return ResourceManager.GetString("Column_Role_Caption", resourceCulture);
            }
        }

        internal static string Column_State_Caption {
            get {
                return ResourceManager.GetString("Column_State_Caption", resourceCulture);
            }
        }

        internal static string Confirm {
            get {
                return ResourceManager.GetString("Confirm", resourceCulture);
            }
        }

        internal static string Datum_ColumnCaption {
            get {
                return ResourceManager.GetString("Datum_ColumnCaption", resourceCulture);
            }
        }

        internal static string DeleteDataConfirmation_Message {
            get {
                return ResourceManager.GetString("DeleteDataConfirmation_Message", resourceCulture);
            }
        }

        internal static string DeleteDataDenied_Message {
            get {
                return ResourceManager.GetString("DeleteDataDenied_Message", resourceCulture);
            }
        }

        internal static string DeleteDataFailed_Caption {
            get {
                return ResourceManager.GetString("DeleteDataFailed_Caption", resourceCulture);
            }
        }

        internal static string DeleteDataFailed_Message {
            get {
                return ResourceManager.GetString("DeleteDataFailed_Message", resourceCulture);
            }
        }

        internal static string DeleteDataUnknownError_Message {
            get {
                return ResourceManager.GetString("DeleteDataUnknownError_Message", resourceCulture);
            }
        }

        internal static string frmContractConfirmation_DeadLineDate_ColumnCaption {
            get {
                return ResourceManager.GetString("frmContractConfirmation_DeadLineDate_ColumnCaption", resourceCulture);
            }
        }

        internal static string frmContractConfirmation_Delete {
            get {
                return ResourceManager.GetString("frmContractConfirmation_Delete", resourceCulture);
            }
        }

        internal static string frmContractConfirmation_NoteColumnCaption {
            get {
                return ResourceManager.GetString("frmContractConfirmation_NoteColumnCaption", resourceCulture);
            }
        }

        internal static string NewConfirmationSubject_Format {
            get {
                return ResourceManager.GetString("NewConfirmationSubject_Format", resourceCulture);
            }
        }

        internal static string Performance {
            get {
                return ResourceManager.GetString("Performance", resourceCulture);
            }
        }

        internal static string RecipientMissing_Message {
            get {
                return ResourceManager.GetString("RecipientMissing_Message", resourceCulture);
            }
        }

        internal static string Rehearsal {
            get {
                return ResourceManager.GetString("Rehearsal", resourceCulture);
            }
        }

        internal static string SaveDataFailed_Message {
            get {
                return ResourceManager.GetString("SaveDataFailed_Message", resourceCulture);
            }
        }

        internal static string SaveDataUnknownError_Message {
            get {
                return ResourceManager.GetString("SaveDataUnknownError_Message", resourceCulture);
            }
        }

        internal static string SubjectMissing_Message {
            get {
                return ResourceManager.GetString("SubjectMissing_Message", resourceCulture);
            }
        }

        internal static string Tracking_ColumnCaption {
            get {
                return ResourceManager.GetString("Tracking_ColumnCaption", resourceCulture);
            }
        }

        internal static string User_ColumnCaption {
            get {
                return ResourceManager.GetString("User_ColumnCaption", resourceCulture);
            }
        }
    }
}
