namespace Jalbeno.Kontakt.Forms {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class frmPersNeuSuche_SR {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal frmPersNeuSuche_SR() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Jalbeno.Kontakt.Forms.frmPersNeuSuche_SR", typeof(frmPersNeuSuche_SR).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Column_City_Caption {
            get {
                return ResourceManager.GetString("Column_City_Caption", resourceCulture);
            }
        }

        internal static string Column_Inactive_Caption {
            get {
                return ResourceManager.GetString("Column_Inactive_Caption", resourceCulture);
            }
        }

        internal static string Column_Locked_Caption {
            get {
                return ResourceManager.GetString("Column_Locked_Caption", resourceCulture);
            }
        }

        internal static string Column_Name_Caption {
            get {
                return ResourceManager.GetString("Column_Name_Caption", resourceCulture);
            }
        }

        internal static string Column_Salutation_Caption {
            get {
                return ResourceManager.GetString("Column_Salutation_Caption", resourceCulture);
            }
        }

        internal static string Column_Searchname_Caption {
            get {
                return ResourceManager.GetString("Column_Searchname_Caption", resourceCulture);
            }
        }

        internal static string Column_Street_Caption {
            get {
                return ResourceManager.GetString("Column_Street_Caption", resourceCulture);
            }
        }

        internal static string Column_ZipCode_Caption {
            get {
                return ResourceManager.GetString("Column_ZipCode_Caption", resourceCulture);
            }
        }
        
        internal static string CompanyFirstName_Text {
            get {
                return ResourceManager.GetString("CompanyFirstName_Text", resourceCulture);
            }
        }
        
        internal static string CompanyLastName_Text {
            get {
                return ResourceManager.GetString("CompanyLastName_Text", resourceCulture);
            }
        }
        
        internal static string Create {
            get {
                return ResourceManager.GetString("Create", resourceCulture);
            }
        }

        internal static string LastNameMissing_Message {
            get {
                return ResourceManager.GetString("LastNameMissing_Message", resourceCulture);
            }
        }
        
        internal static string Missing_Message_Caption {
            get {
                return ResourceManager.GetString("Missing_Message_Caption", resourceCulture);
            }
        }
        
        internal static string PersonCategoryMissing_Message {
            get {
                return ResourceManager.GetString("PersonCategoryMissing_Message", resourceCulture);
            }
        }
        
        internal static string PersonFirstName_Text {
            get {
                return ResourceManager.GetString("PersonFirstName_Text", resourceCulture);
            }
        }
        
        internal static string PersonLastName_Text {
            get {
                return ResourceManager.GetString("PersonLastName_Text", resourceCulture);
            }
        }
        
        internal static string SearchnameMissing_Message {
            get {
                return ResourceManager.GetString("SearchnameMissing_Message", resourceCulture);
            }
        }

        internal static string ShowDetailsForSelectedData {
            get {
                return ResourceManager.GetString("ShowDetailsForSelectedData", resourceCulture);
            }
        }
    }
}
