namespace Jalbeno.Framework.Forms.Properties {
    using System;

    /// <summary>Strongly typed access to the resources of Resources.resx.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Jalbeno.Framework.Forms.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string ConfirmationDialog_UpdateConfirmationText {
            get {
                return ResourceManager.GetString("ConfirmationDialog_UpdateConfirmationText", resourceCulture);
            }
        }

        internal static string DayPointInTimeSettings_Caption {
            get {
                return ResourceManager.GetString("DayPointInTimeSettings_Caption", resourceCulture);
            }
        }

        internal static string WeekPointInTimeSettings_Caption {
            get {
                return ResourceManager.GetString("WeekPointInTimeSettings_Caption", resourceCulture);
            }
        }

        internal static string MonthPointInTimeSettings_Caption {
            get {
                return ResourceManager.GetString("MonthPointInTimeSettings_Caption", resourceCulture);
            }
        }

        internal static string FolderTextBox_DefaultFolderBrowserDialogDescriptionText {
            get {
                return ResourceManager.GetString("FolderTextBox_DefaultFolderBrowserDialogDescriptionText", resourceCulture);
            }
        }

        internal static string FolderTextBox_SelectFolderCaption {
            get {
                return ResourceManager.GetString("FolderTextBox_SelectFolderCaption", resourceCulture);
            }
        }

        internal static string FolderTextBox_SelectFolderTooltTip {
            get {
                return ResourceManager.GetString("FolderTextBox_SelectFolderTooltTip", resourceCulture);
            }
        }

        internal static string FontInfoControl_cboFontFamily_NullText {
            get {
                return ResourceManager.GetString("FontInfoControl_cboFontFamily_NullText", resourceCulture);
            }
        }

        internal static string PeriodPicker_PeriodNullText {
            get {
                return ResourceManager.GetString("PeriodPicker_PeriodNullText", resourceCulture);
            }
        }

        internal static string TimePeriodPickerWithPrintOption_KeepDurationToolTip {
            get {
                return ResourceManager.GetString("TimePeriodPickerWithPrintOption_KeepDurationToolTip", resourceCulture);
            }
        }

        internal static string TimePeriodPickerWithPrintOption_KeepDurationToolTipTitle {
            get {
                return ResourceManager.GetString("TimePeriodPickerWithPrintOption_KeepDurationToolTipTitle", resourceCulture);
            }
        }

        internal static string ctrl_YearView_CopyAppointmentText {
            get {
                return ResourceManager.GetString("ctrl_YearView_CopyAppointmentText", resourceCulture);
            }
        }

        internal static string ctrl_YearView_CopyMenuEntry {
            get {
                return ResourceManager.GetString("ctrl_YearView_CopyMenuEntry", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap consequential_ {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("consequential_", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap noConsequential_ {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("noConsequential_", resourceCulture)));
            }
        }
    }
}
