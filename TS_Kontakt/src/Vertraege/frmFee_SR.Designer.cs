namespace Jalbeno.Kontakt.Vertraege {
    using System;

    /// <summary>Strongly typed access to the resources of frmFee_SR.resx.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class frmFee_SR {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal frmFee_SR() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Jalbeno.Kontakt.Vertraege.frmFee_SR", typeof(frmFee_SR).Assembly);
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

        internal static string AddFee_DialogCaption {
            get {
                return ResourceManager.GetString("AddFee_DialogCaption", resourceCulture);
            }
        }

        internal static string EditFee_DialogCaption {
            get {
                return ResourceManager.GetString("EditFee_DialogCaption", resourceCulture);
            }
        }

        internal static string FeeForPeriodAlreadyExists_Message {
            get {
                return ResourceManager.GetString("FeeForPeriodAlreadyExists_Message", resourceCulture);
            }
        }

        internal static string InvalidData_Message {
            get {
                return ResourceManager.GetString("InvalidData_Message", resourceCulture);
            }
        }

        internal static string SaveChangesQuestion {
            get {
                return ResourceManager.GetString("SaveChangesQuestion", resourceCulture);
            }
        }

        internal static string SaveFeeFailed_Message {
            get {
                return ResourceManager.GetString("SaveFeeFailed_Message", resourceCulture);
            }
        }

        internal static string SaveFeeUnknownError_Message {
            get {
                return ResourceManager.GetString("SaveFeeUnknownError_Message", resourceCulture);
            }
        }

        internal static string UpdateRolesWithoutFeesQuestion_Message {
            get {
                return ResourceManager.GetString("UpdateRolesWithoutFeesQuestion_Message", resourceCulture);
            }
        }
    }
}
