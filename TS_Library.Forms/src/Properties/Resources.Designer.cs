namespace Jalbeno.Library.Forms.Properties
{
    /// <summary>The string resources of TS_Library.Forms (the module registers them for its action labels).</summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager s_resourceManager;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return s_resourceManager ?? (s_resourceManager = new global::System.Resources.ResourceManager("Jalbeno.Library.Forms.Properties.Resources", typeof(Resources).Assembly));
            }
        }

        public static string CreateNewWorkCommand_FirstVersionName
        {
            get { return ResourceManager.GetString("CreateNewWorkCommand_FirstVersionName"); }
        }

        public static string CreateWorkDialog_GenreNullValuePrompt
        {
            get { return ResourceManager.GetString("CreateWorkDialog_GenreNullValuePrompt"); }
        }

        public static string WorkDetailsView_AddNewAuthorSelectButtonCaption
        {
            get { return ResourceManager.GetString("WorkDetailsView_AddNewAuthorSelectButtonCaption"); }
        }

        public static string WorkDetailsView_CreatorsGridJobCaption
        {
            get { return ResourceManager.GetString("WorkDetailsView_CreatorsGridJobCaption"); }
        }

        public static string WorkDetailsView_CreatorsGridNoteCaption
        {
            get { return ResourceManager.GetString("WorkDetailsView_CreatorsGridNoteCaption"); }
        }

        public static string WorkDetailsView_CreatorsGridPersonCaption
        {
            get { return ResourceManager.GetString("WorkDetailsView_CreatorsGridPersonCaption"); }
        }

        public static string WorkDetailsView_DeleteCurrentWorkVersionConfirmationQuestion
        {
            get { return ResourceManager.GetString("WorkDetailsView_DeleteCurrentWorkVersionConfirmationQuestion"); }
        }

        public static string WorkDetailsView_DeleteCurrentWorkVersionConfirmationWord
        {
            get { return ResourceManager.GetString("WorkDetailsView_DeleteCurrentWorkVersionConfirmationWord"); }
        }

        public static string WorkDetailsView_DeleteCurrentWorkVersionFailed
        {
            get { return ResourceManager.GetString("WorkDetailsView_DeleteCurrentWorkVersionFailed"); }
        }

        public static string WorkDetailsView_DeleteCurrentWorkVersionNotPossible
        {
            get { return ResourceManager.GetString("WorkDetailsView_DeleteCurrentWorkVersionNotPossible"); }
        }

        public static string WorkDetailsView_DeleteWorkConfirmationQuestion
        {
            get { return ResourceManager.GetString("WorkDetailsView_DeleteWorkConfirmationQuestion"); }
        }

        public static string WorkDetailsView_DeleteWorkConfirmationWord
        {
            get { return ResourceManager.GetString("WorkDetailsView_DeleteWorkConfirmationWord"); }
        }

        public static string WorkDetailsView_DeleteWorkFailed
        {
            get { return ResourceManager.GetString("WorkDetailsView_DeleteWorkFailed"); }
        }

        public static string WorkDetailsView_EditNewWorkVersionCaption
        {
            get { return ResourceManager.GetString("WorkDetailsView_EditNewWorkVersionCaption"); }
        }

        public static string WorkDetailsView_EditNewWorkVersionPrompt
        {
            get { return ResourceManager.GetString("WorkDetailsView_EditNewWorkVersionPrompt"); }
        }

        public static string WorkDetailsView_NewVersionDialogCaption
        {
            get { return ResourceManager.GetString("WorkDetailsView_NewVersionDialogCaption"); }
        }

        public static string WorkDetailsView_NewVersionNamePrompt
        {
            get { return ResourceManager.GetString("WorkDetailsView_NewVersionNamePrompt"); }
        }

        public static string WorkDetailsView_SaveCurrentWorkVersionFailed
        {
            get { return ResourceManager.GetString("WorkDetailsView_SaveCurrentWorkVersionFailed"); }
        }

        public static string WorkDetailsView_SaveFailed
        {
            get { return ResourceManager.GetString("WorkDetailsView_SaveFailed"); }
        }

        public static string WorkDetailsView_ValidationFailed
        {
            get { return ResourceManager.GetString("WorkDetailsView_ValidationFailed"); }
        }

        public static string WorksManagementView_AuthorColumnCaption
        {
            get { return ResourceManager.GetString("WorksManagementView_AuthorColumnCaption"); }
        }

        public static string WorksManagementView_CatalogNumberColumnCaption
        {
            get { return ResourceManager.GetString("WorksManagementView_CatalogNumberColumnCaption"); }
        }

        public static string WorksManagementView_GenreColumnCaption
        {
            get { return ResourceManager.GetString("WorksManagementView_GenreColumnCaption"); }
        }

        public static string WorksManagementView_LanguageColumnCaption
        {
            get { return ResourceManager.GetString("WorksManagementView_LanguageColumnCaption"); }
        }

        public static string WorksManagementView_NewButtonBasedOnWorkCaption
        {
            get { return ResourceManager.GetString("WorksManagementView_NewButtonBasedOnWorkCaption"); }
        }

        public static string WorksManagementView_NewButtonCaption
        {
            get { return ResourceManager.GetString("WorksManagementView_NewButtonCaption"); }
        }

        public static string WorksManagementView_NoteColumnCaption
        {
            get { return ResourceManager.GetString("WorksManagementView_NoteColumnCaption"); }
        }

        public static string WorksManagementView_OpenDetailsLinkText
        {
            get { return ResourceManager.GetString("WorksManagementView_OpenDetailsLinkText"); }
        }

        public static string WorksManagementView_OpusNumberColumnCaption
        {
            get { return ResourceManager.GetString("WorksManagementView_OpusNumberColumnCaption"); }
        }

        public static string WorksManagementView_OrderNumberColumnCaption
        {
            get { return ResourceManager.GetString("WorksManagementView_OrderNumberColumnCaption"); }
        }

        public static string WorksManagementView_OriginaltitelColumnCaption
        {
            get { return ResourceManager.GetString("WorksManagementView_OriginaltitelColumnCaption"); }
        }

        public static string WorksManagementView_PublisherColumnCaption
        {
            get { return ResourceManager.GetString("WorksManagementView_PublisherColumnCaption"); }
        }

        public static string WorksManagementView_PurchaseNoteColumnCaption
        {
            get { return ResourceManager.GetString("WorksManagementView_PurchaseNoteColumnCaption"); }
        }

        public static string WorksManagementView_SetNumberColumnCaption
        {
            get { return ResourceManager.GetString("WorksManagementView_SetNumberColumnCaption"); }
        }

        public static string WorksManagementView_SubTitleColumnCaption
        {
            get { return ResourceManager.GetString("WorksManagementView_SubTitleColumnCaption"); }
        }

        public static string WorksManagementView_TitleColumnCaption
        {
            get { return ResourceManager.GetString("WorksManagementView_TitleColumnCaption"); }
        }

        public static string WorksManagementView_TonalityColumnCaption
        {
            get { return ResourceManager.GetString("WorksManagementView_TonalityColumnCaption"); }
        }

        public static string WorksManagementView_VersionColumnCaption
        {
            get { return ResourceManager.GetString("WorksManagementView_VersionColumnCaption"); }
        }
    }
}
