namespace Jalbeno.Kontakt.Forms {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class frmPersSuche_SR {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal frmPersSuche_SR() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Jalbeno.Kontakt.Forms.frmPersSuche_SR", typeof(frmPersSuche_SR).Assembly);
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
        
        internal static string AddEmail_Caption {
            get {
                return ResourceManager.GetString("AddEmail_Caption", resourceCulture);
            }
        }
        
        internal static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        internal static string CellTypeData {
            get {
                return ResourceManager.GetString("CellTypeData", resourceCulture);
            }
        }
        
        internal static string CellTypeNumeric {
            get {
                return ResourceManager.GetString("CellTypeNumeric", resourceCulture);
            }
        }
        
        internal static string CellTypeString {
            get {
                return ResourceManager.GetString("CellTypeString", resourceCulture);
            }
        }
        
        internal static string Column_AdditionalDataComparisionOperator_Caption {
            get {
                return ResourceManager.GetString("Column_AdditionalDataComparisionOperator_Caption", resourceCulture);
            }
        }
        
        internal static string Column_AdditionalDataType_Caption {
            get {
                return ResourceManager.GetString("Column_AdditionalDataType_Caption", resourceCulture);
            }
        }
        
        internal static string Column_AdditionalDataValue_Caption {
            get {
                return ResourceManager.GetString("Column_AdditionalDataValue_Caption", resourceCulture);
            }
        }
        
        internal static string Column_BusinessPhone_Caption {
            get {
                return ResourceManager.GetString("Column_BusinessPhone_Caption", resourceCulture);
            }
        }
        
        internal static string Column_City_Caption {
            get {
                return ResourceManager.GetString("Column_City_Caption", resourceCulture);
            }
        }
        
        internal static string Column_ContactCategory_Caption {
            get {
                return ResourceManager.GetString("Column_ContactCategory_Caption", resourceCulture);
            }
        }
        
        internal static string Column_CostCenter_Caption {
            get {
                return ResourceManager.GetString("Column_CostCenter_Caption", resourceCulture);
            }
        }
        
        internal static string Column_Country_Caption {
            get {
                return ResourceManager.GetString("Column_Country_Caption", resourceCulture);
            }
        }
        
        internal static string Column_Email_Caption {
            get {
                return ResourceManager.GetString("Column_Email_Caption", resourceCulture);
            }
        }
        
        internal static string Column_Fax_Caption {
            get {
                return ResourceManager.GetString("Column_Fax_Caption", resourceCulture);
            }
        }
        
        internal static string Column_FirstName_Caption {
            get {
                return ResourceManager.GetString("Column_FirstName_Caption", resourceCulture);
            }
        }
        
        internal static string Column_LastName_Caption {
            get {
                return ResourceManager.GetString("Column_LastName_Caption", resourceCulture);
            }
        }
        
        internal static string Column_MobilePhone_Caption {
            get {
                return ResourceManager.GetString("Column_MobilePhone_Caption", resourceCulture);
            }
        }
        
        internal static string Column_Nationality_Caption {
            get {
                return ResourceManager.GetString("Column_Nationality_Caption", resourceCulture);
            }
        }
        
        internal static string Column_OpenDetails_Caption {
            get {
                return ResourceManager.GetString("Column_OpenDetails_Caption", resourceCulture);
            }
        }
        
        internal static string Column_OpenDetails_Value {
            get {
                return ResourceManager.GetString("Column_OpenDetails_Value", resourceCulture);
            }
        }
        
        internal static string Column_PrimaryComany_Caption {
            get {
                return ResourceManager.GetString("Column_PrimaryComany_Caption", resourceCulture);
            }
        }
        
        internal static string Column_PrivatePhone_Caption {
            get {
                return ResourceManager.GetString("Column_PrivatePhone_Caption", resourceCulture);
            }
        }
        
        internal static string Column_QueryName_Caption {
            get {
                return ResourceManager.GetString("Column_QueryName_Caption", resourceCulture);
            }
        }
        
        internal static string Column_Salutation_Caption {
            get {
                return ResourceManager.GetString("Column_Salutation_Caption", resourceCulture);
            }
        }
        
        internal static string Column_SearchName_Caption {
            get {
                return ResourceManager.GetString("Column_SearchName_Caption", resourceCulture);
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
        
        internal static string Contains_Caption {
            get {
                return ResourceManager.GetString("Contains_Caption", resourceCulture);
            }
        }
        
        internal static string DeleteQueryConfirmation_Message {
            get {
                return ResourceManager.GetString("DeleteQueryConfirmation_Message", resourceCulture);
            }
        }
        
        internal static string DeleteSerialLetterConfirmation_Message {
            get {
                return ResourceManager.GetString("DeleteSerialLetterConfirmation_Message", resourceCulture);
            }
        }
        
        internal static string EditQueryName_Caption {
            get {
                return ResourceManager.GetString("EditQueryName_Caption", resourceCulture);
            }
        }
        
        internal static string EditQueryName_Message {
            get {
                return ResourceManager.GetString("EditQueryName_Message", resourceCulture);
            }
        }
        
        internal static string EnterLetterSubject_Caption {
            get {
                return ResourceManager.GetString("EnterLetterSubject_Caption", resourceCulture);
            }
        }
        
        internal static string EnterLetterSubject_Message {
            get {
                return ResourceManager.GetString("EnterLetterSubject_Message", resourceCulture);
            }
        }
        
        internal static string EnterQueryName_Caption {
            get {
                return ResourceManager.GetString("EnterQueryName_Caption", resourceCulture);
            }
        }
        
        internal static string EnterQueryName_Message {
            get {
                return ResourceManager.GetString("EnterQueryName_Message", resourceCulture);
            }
        }
        
        internal static string ExportToOulookFailed_Message {
            get {
                return ResourceManager.GetString("ExportToOulookFailed_Message", resourceCulture);
            }
        }
        
        internal static string InvalidReceiverAddress_Caption {
            get {
                return ResourceManager.GetString("InvalidReceiverAddress_Caption", resourceCulture);
            }
        }
        
        internal static string LetterTo_Caption {
            get {
                return ResourceManager.GetString("LetterTo_Caption", resourceCulture);
            }
        }
        
        internal static string NewPersont_Caption {
            get {
                return ResourceManager.GetString("NewPersont_Caption", resourceCulture);
            }
        }
        
        internal static string NoLetterSelected {
            get {
                return ResourceManager.GetString("NoLetterSelected", resourceCulture);
            }
        }
        
        internal static string NumSelectedContacts {
            get {
                return ResourceManager.GetString("NumSelectedContacts", resourceCulture);
            }
        }
        
        internal static string QueryAdditionalDataFailed {
            get {
                return ResourceManager.GetString("QueryAdditionalDataFailed", resourceCulture);
            }
        }
        
        internal static string QueryAdditionalDataInvalidDatatype_Message {
            get {
                return ResourceManager.GetString("QueryAdditionalDataInvalidDatatype_Message", resourceCulture);
            }
        }
        
        internal static string Ready_Message {
            get {
                return ResourceManager.GetString("Ready_Message", resourceCulture);
            }
        }
        
        internal static string SaveChangesToQuery_Message {
            get {
                return ResourceManager.GetString("SaveChangesToQuery_Message", resourceCulture);
            }
        }
        
        internal static string SavingSettings_Message {
            get {
                return ResourceManager.GetString("SavingSettings_Message", resourceCulture);
            }
        }
        
        internal static string SearchResult_Message {
            get {
                return ResourceManager.GetString("SearchResult_Message", resourceCulture);
            }
        }
        
        internal static string SendSerialLetterConfirmation_Message {
            get {
                return ResourceManager.GetString("SendSerialLetterConfirmation_Message", resourceCulture);
            }
        }
        
        internal static string SendSerialLetterResult_Message {
            get {
                return ResourceManager.GetString("SendSerialLetterResult_Message", resourceCulture);
            }
        }
        
        internal static string SingleLetter_Caption {
            get {
                return ResourceManager.GetString("SingleLetter_Caption", resourceCulture);
            }
        }
        
        internal static string StartsWith_Caption {
            get {
                return ResourceManager.GetString("StartsWith_Caption", resourceCulture);
            }
        }
    }
}
