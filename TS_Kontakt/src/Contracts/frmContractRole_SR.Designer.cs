namespace Jalbeno.Kontakt.Contracts {
    using System;

    /// <summary>Strongly typed access to the resources of frmContractRole_SR.resx.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class frmContractRole_SR {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal frmContractRole_SR() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Jalbeno.Kontakt.Contracts.frmContractRole_SR", typeof(frmContractRole_SR).Assembly);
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

        internal static string AddRoleContract {
            get {
                return ResourceManager.GetString("AddRoleContract", resourceCulture);
            }
        }

        internal static string RoleContractSaveError {
            get {
                return ResourceManager.GetString("RoleContractSaveError", resourceCulture);
            }
        }

        internal static string RoleContractSaveWarning {
            get {
                return ResourceManager.GetString("RoleContractSaveWarning", resourceCulture);
            }
        }

        internal static string RoleOverlapsError {
            get {
                return ResourceManager.GetString("RoleOverlapsError", resourceCulture);
            }
        }

        internal static string RoleValidationError {
            get {
                return ResourceManager.GetString("RoleValidationError", resourceCulture);
            }
        }

        internal static string SaveChanges {
            get {
                return ResourceManager.GetString("SaveChanges", resourceCulture);
            }
        }

        internal static string SelectProduction {
            get {
                return ResourceManager.GetString("SelectProduction", resourceCulture);
            }
        }

        internal static string SelectRole {
            get {
                return ResourceManager.GetString("SelectRole", resourceCulture);
            }
        }

        internal static string SynchronizeFeeQuestion {
            get {
                return ResourceManager.GetString("SynchronizeFeeQuestion", resourceCulture);
            }
        }
    }
}
