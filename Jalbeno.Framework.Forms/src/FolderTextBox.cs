/*
 * ButtonEdit that adds a glyph button which opens a folder browser and writes the chosen path into
 * Text. The constructor appends the button and records its collection index. OnClickButton
 * compares each click against that index. One FolderBrowserDialog instance is reused for every
 * click and preset from the current Text and description.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using Jalbeno.Framework.Forms.Properties;

namespace Jalbeno.Framework.Forms
{
    public class FolderTextBox : ButtonEdit
    {
        private readonly FolderBrowserDialog m_folderBrowserDialog;

        public FolderTextBox()
        {
            m_folderBrowserDialog = new FolderBrowserDialog();
            EditorButton button = CreateBrowseFolderButton();
            // Stores the position returned by Add; the click handler compares against this value.
            BrowseFolderButtonIndex = Properties.Buttons.Add(button);
            BrowseFolderDialogDescription = Resources.FolderTextBox_DefaultFolderBrowserDialogDescriptionText;
        }

        EditorButton CreateBrowseFolderButton()
        {
            var button = new EditorButton
            {
                Kind = ButtonPredefines.Glyph,
                Image = ImageResources.OpenFolder,
                ToolTip = Resources.FolderTextBox_SelectFolderTooltTip,
                Caption = Resources.FolderTextBox_SelectFolderCaption
            };
            return button;
        }

        /// <summary>
        /// Changing this value makes a different button open the dialog.
        /// </summary>
        [DefaultValue(0)]
        [Localizable(false)]
        [Description("Index des Buttons zum Anzeigen des 'Verzeichnis Suchen' Dialoges")]
        public int BrowseFolderButtonIndex { get; set; }

        [Description("Text der im 'Verzeichnis Suchen' Dialog über dem Verzeichnisbaum angezeigt wird")]
        [Localizable(true)]
        public string BrowseFolderDialogDescription { get; set; }

        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            // The base call runs first, so button-click handling in the base class happens before
            // the dialog opens.
            base.OnClickButton(buttonInfo);
            if (buttonInfo.Button.Index == BrowseFolderButtonIndex)
            {
                ShowBrowseFolderDialog();
            }
        }

        private void ShowBrowseFolderDialog()
        {
            m_folderBrowserDialog.SelectedPath = Text;
            // A null description is shown as empty text.
            m_folderBrowserDialog.Description = BrowseFolderDialogDescription ?? string.Empty;
            DialogResult result = m_folderBrowserDialog.ShowDialog();
            // On cancel, Text keeps its previous value.
            if (result != DialogResult.OK)
                return;

            Text = m_folderBrowserDialog.SelectedPath;
        }
    }
}
