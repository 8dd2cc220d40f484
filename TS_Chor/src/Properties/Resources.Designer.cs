namespace Jalbeno.Chor.Properties
{
    /// <summary>The strings of TS_Chor (Resources.resx).</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Jalbeno.Chor.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string BallettCastViewSettings_ViewCaption => ResourceManager.GetString("BallettCastViewSettings_ViewCaption", Culture);
        internal static string BallettCastViewSettings_WorkAreaName => ResourceManager.GetString("BallettCastViewSettings_WorkAreaName", Culture);
        internal static string BallettCastViewSettings_WorkAreaSelectorCaption => ResourceManager.GetString("BallettCastViewSettings_WorkAreaSelectorCaption", Culture);
        internal static string BallettCastViewSettings_WorkAreaSelectorDescription => ResourceManager.GetString("BallettCastViewSettings_WorkAreaSelectorDescription", Culture);
        internal static string CastByCollectiveManager_AskUserForChanges_Add => ResourceManager.GetString("CastByCollectiveManager_AskUserForChanges_Add", Culture);
        internal static string CastByCollectiveManager_AskUserForChanges_Caption => ResourceManager.GetString("CastByCollectiveManager_AskUserForChanges_Caption", Culture);
        internal static string CastByCollectiveManager_AskUserForChanges_Delete => ResourceManager.GetString("CastByCollectiveManager_AskUserForChanges_Delete", Culture);
        internal static string CastByCollectiveManager_AskUserForChanges_Description => ResourceManager.GetString("CastByCollectiveManager_AskUserForChanges_Description", Culture);
        internal static string CastByCollectiveManager_Message_NoCastChange => ResourceManager.GetString("CastByCollectiveManager_Message_NoCastChange", Culture);
        internal static string CastReplacementLetterDocumentBuilder_TemplateNotFoundMessage => ResourceManager.GetString("CastReplacementLetterDocumentBuilder_TemplateNotFoundMessage", Culture);
        internal static string CreateDispoCashCommand_Caption => ResourceManager.GetString("CreateDispoCashCommand_Caption", Culture);
        internal static string ChorCastViewSettings_ViewCaption => ResourceManager.GetString("ChorCastViewSettings_ViewCaption", Culture);
        internal static string ChorCastViewSettings_WorkAreaName => ResourceManager.GetString("ChorCastViewSettings_WorkAreaName", Culture);
        internal static string ChorCastViewSettings_WorkAreaSelectorCaption => ResourceManager.GetString("ChorCastViewSettings_WorkAreaSelectorCaption", Culture);
        internal static string ChorCastViewSettings_WorkAreaSelectorDescription => ResourceManager.GetString("ChorCastViewSettings_WorkAreaSelectorDescription", Culture);
        internal static string DepartmentInfoProductionPage_Caption => ResourceManager.GetString("DepartmentInfoProductionPage_Caption", Culture);
        internal static string DepartmentInformation_Note1Text => ResourceManager.GetString("DepartmentInformation_Note1Text", Culture);
        internal static string DepartmentInformation_Note2Text => ResourceManager.GetString("DepartmentInformation_Note2Text", Culture);
        internal static string DispoCastViewSettings_Caption => ResourceManager.GetString("DispoCastViewSettings_Caption", Culture);
        internal static string DispoCastViewSettings_WorkAreaName => ResourceManager.GetString("DispoCastViewSettings_WorkAreaName", Culture);
        internal static string DispoCastViewSettings_WorkAreaSelectorCaption => ResourceManager.GetString("DispoCastViewSettings_WorkAreaSelectorCaption", Culture);
        internal static string DispoCastViewSettings_WorkAreaSelectorDescription => ResourceManager.GetString("DispoCastViewSettings_WorkAreaSelectorDescription", Culture);
        internal static string EnsembleCastBonusPerActivityView_AddNoteCaption => ResourceManager.GetString("EnsembleCastBonusPerActivityView_AddNoteCaption", Culture);
        internal static string EnsembleCastBonusPerActivityView_EditNoteCaption => ResourceManager.GetString("EnsembleCastBonusPerActivityView_EditNoteCaption", Culture);
        internal static string EnsembleCastBonusPerActivityView_EnterNotePrompt => ResourceManager.GetString("EnsembleCastBonusPerActivityView_EnterNotePrompt", Culture);
        internal static string EnsembleCastBonusPerActivityView_FillContractRows_noContract => ResourceManager.GetString("EnsembleCastBonusPerActivityView_FillContractRows_noContract", Culture);
        internal static string EnsembleCastBonusPerActivityView_SaveBonusFailed => ResourceManager.GetString("EnsembleCastBonusPerActivityView_SaveBonusFailed", Culture);
        internal static string EnsembleCastSettings_OpenCastDetails_Caption => ResourceManager.GetString("EnsembleCastSettings_OpenCastDetails_Caption", Culture);
        internal static string EnsembleCastSettings_OpenCastDetails_Description => ResourceManager.GetString("EnsembleCastSettings_OpenCastDetails_Description", Culture);
        internal static string PrintCast_Phrase_ActivityCastListPageHeader => ResourceManager.GetString("PrintCast_Phrase_ActivityCastListPageHeader", Culture);
        internal static string PrintCast_Phrase_BasicCastListPageHeader => ResourceManager.GetString("PrintCast_Phrase_BasicCastListPageHeader", Culture);
        internal static string PrintCast_Phrase_DepartmentTimePlanPageHeader => ResourceManager.GetString("PrintCast_Phrase_DepartmentTimePlanPageHeader", Culture);
        internal static string PrintProductionsBasicCast_ColPerfCast_Caption => ResourceManager.GetString("PrintProductionsBasicCast_ColPerfCast_Caption", Culture);
        internal static string PrintProductionsBasicCast_ColPerfTotal_Caption => ResourceManager.GetString("PrintProductionsBasicCast_ColPerfTotal_Caption", Culture);
        internal static string PrintProductionsBasicCast_ColPerfUnderstudy_Caption => ResourceManager.GetString("PrintProductionsBasicCast_ColPerfUnderstudy_Caption", Culture);
        internal static string PrintProductionsBasicCast_ColProdCast_Caption => ResourceManager.GetString("PrintProductionsBasicCast_ColProdCast_Caption", Culture);
        internal static string PrintProductionsBasicCast_ColProdNo_Caption => ResourceManager.GetString("PrintProductionsBasicCast_ColProdNo_Caption", Culture);
        internal static string PrintProductionsBasicCast_ColProdUnderstudy_Header => ResourceManager.GetString("PrintProductionsBasicCast_ColProdUnderstudy_Header", Culture);
        internal static string PrintProductionsBasicCast_CountOfPerformancesColumn_Caption => ResourceManager.GetString("PrintProductionsBasicCast_CountOfPerformancesColumn_Caption", Culture);
        internal static string PrintProductionsBasicCast_Phrase_BasicCastListHeader => ResourceManager.GetString("PrintProductionsBasicCast_Phrase_BasicCastListHeader", Culture);
        internal static string ctrlDepartmentCast_DeleteConfirmationCaption => ResourceManager.GetString("ctrlDepartmentCast_DeleteConfirmationCaption", Culture);
        internal static string ctrlDepartmentCast_DeleteConfirmationMessage => ResourceManager.GetString("ctrlDepartmentCast_DeleteConfirmationMessage", Culture);
        internal static string ctrlDepartmentCast_NoSeasonText => ResourceManager.GetString("ctrlDepartmentCast_NoSeasonText", Culture);
        internal static string ctrlRoleQualification_CaptionQualifikationen => ResourceManager.GetString("ctrlRoleQualification_CaptionQualifikationen", Culture);
        internal static string ctrlRoleQualification_DeleteQuestion => ResourceManager.GetString("ctrlRoleQualification_DeleteQuestion", Culture);
        internal static string ctrlRoleQualification_QualificationHeader => ResourceManager.GetString("ctrlRoleQualification_QualificationHeader", Culture);
        internal static string frmActivityCast_AddReplacement_ContractNotFound => ResourceManager.GetString("frmActivityCast_AddReplacement_ContractNotFound", Culture);
        internal static string frmActivityCast_OtherWorkAreaItemsMenu_Caption => ResourceManager.GetString("frmActivityCast_OtherWorkAreaItemsMenu_Caption", Culture);
        internal static string frmMABesetzungPasteCastMenuItemCaption => ResourceManager.GetString("frmMABesetzungPasteCastMenuItemCaption", Culture);
        internal static string frmMABesetzung_ActivityNotCastedWithCollectiveDialogTitle => ResourceManager.GetString("frmMABesetzung_ActivityNotCastedWithCollectiveDialogTitle", Culture);
        internal static string frmMABesetzung_ActivityNotCastedWithCollectiveText => ResourceManager.GetString("frmMABesetzung_ActivityNotCastedWithCollectiveText", Culture);
        internal static string frmMABesetzung_CastFirstDefaultCastMenuItem_Caption => ResourceManager.GetString("frmMABesetzung_CastFirstDefaultCastMenuItem_Caption", Culture);
        internal static string frmMABesetzung_CastMenuItemCaption => ResourceManager.GetString("frmMABesetzung_CastMenuItemCaption", Culture);
        internal static string frmMABesetzung_CastSecondDefaultCastMenuItem_Caption => ResourceManager.GetString("frmMABesetzung_CastSecondDefaultCastMenuItem_Caption", Culture);
        internal static string frmMABesetzung_CellSumValue => ResourceManager.GetString("frmMABesetzung_CellSumValue", Culture);
        internal static string frmMABesetzung_CopyCastMenuItemCaption => ResourceManager.GetString("frmMABesetzung_CopyCastMenuItemCaption", Culture);
        internal static string frmMABesetzung_DeleteCastMenuItem_Caption => ResourceManager.GetString("frmMABesetzung_DeleteCastMenuItem_Caption", Culture);
        internal static string frmMABesetzung_DeleteStatusConfirmation_Message => ResourceManager.GetString("frmMABesetzung_DeleteStatusConfirmation_Message", Culture);
        internal static string frmMABesetzung_DeleteStatusMenuItem_Caption => ResourceManager.GetString("frmMABesetzung_DeleteStatusMenuItem_Caption", Culture);
        internal static string frmMABesetzung_EditStatusMenuItem_Caption => ResourceManager.GetString("frmMABesetzung_EditStatusMenuItem_Caption", Culture);
        internal static string frmMABesetzung_FirstCastSuffix => ResourceManager.GetString("frmMABesetzung_FirstCastSuffix", Culture);
        internal static string frmMABesetzung_GuestRows_Caption => ResourceManager.GetString("frmMABesetzung_GuestRows_Caption", Culture);
        internal static string frmMABesetzung_HiddenActivitiesContexMenuCaption => ResourceManager.GetString("frmMABesetzung_HiddenActivitiesContexMenuCaption", Culture);
        internal static string frmMABesetzung_OpenBonusWindowForActivity_Caption => ResourceManager.GetString("frmMABesetzung_OpenBonusWindowForActivity_Caption", Culture);
        internal static string frmMABesetzung_OpenBonusWindowForDay_Caption => ResourceManager.GetString("frmMABesetzung_OpenBonusWindowForDay_Caption", Culture);
        internal static string frmMABesetzung_OpenCastMenuItem_Caption => ResourceManager.GetString("frmMABesetzung_OpenCastMenuItem_Caption", Culture);
        internal static string frmMABesetzung_OpenCast_MenuCaption => ResourceManager.GetString("frmMABesetzung_OpenCast_MenuCaption", Culture);
        internal static string frmMABesetzung_SecondCastSuffix => ResourceManager.GetString("frmMABesetzung_SecondCastSuffix", Culture);
        internal static string frmMABesetzung_SetCastStatusMenuItemCaption => ResourceManager.GetString("frmMABesetzung_SetCastStatusMenuItemCaption", Culture);
        internal static string frmMABesetzung_ShowContextMenue_SetBackColor => ResourceManager.GetString("frmMABesetzung_ShowContextMenue_SetBackColor", Culture);
    }
}
