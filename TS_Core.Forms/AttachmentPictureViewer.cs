/*
 * Shows the attachments of a row in a list with an editable note and a picture preview, and adds,
 * deletes and opens files. The attachment list and the list box are kept index for index, and the
 * selected index decides which entry is current for the note, the preview, saving and deleting.
 * Adding uploads the file to the attachment service under the category, reads its info back by id
 * and turns it into a row link through the given factory. Deleting removes the stored file before
 * the link.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.AttachmentClient;
using Jalbeno.Core.Interfaces;
using Jalbeno.Framework;

namespace Jalbeno.Core.Forms
{
    /// <summary>
    /// The files linked to a row: a list with the note of the current one and a preview of pictures;
    /// Add stores a file with the attachment service (under the category) and links it through the
    /// given function, Delete removes file and link; SaveCurrent saves the current link and file data;
    /// a double click opens a file.
    /// </summary>
    public class AttachmentPictureViewer : UserControl
    {
        private readonly IMessageService m_messageService;
        private readonly IAttachmentToolsService m_attachmentToolsService;
        private readonly string m_category;
        /// <summary>
        /// Turns the info of a freshly stored file into an attachment linked to the owning row; it
        /// is called once per added file.
        /// </summary>
        private readonly Func<AttachmentInfo, IDataClassAttachment> m_createNewAttachment;
        private readonly ListBox m_lstFiles = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly TextBox m_txtNote = new TextBox { Dock = DockStyle.Bottom, Multiline = true, Height = 60 };
        private readonly PictureBox m_picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        private readonly SplitContainer m_split = new SplitContainer { Dock = DockStyle.Fill };
        /// <summary>
        /// Entry i is shown as list box item i; every change keeps both in the same order.
        /// </summary>
        private List<IDataClassAttachment> m_attachments = new List<IDataClassAttachment>();

        public AttachmentPictureViewer(IMessageService messageService, IAttachmentToolsService attachmentToolsService, string category, Func<AttachmentInfo, IDataClassAttachment> createNewAttachment)
        {
            m_messageService = messageService;
            m_attachmentToolsService = attachmentToolsService;
            m_category = category;
            m_createNewAttachment = createNewAttachment;
            var tools = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            tools.Items.Add(new ToolStripButton("+", null, (s, e) => AddAttachment()) { Name = "tsbAdd" });
            tools.Items.Add(new ToolStripButton("x", null, (s, e) => DeleteCurrent()) { Name = "tsbDelete" });
            m_split.Panel1.Controls.Add(m_lstFiles);
            m_split.Panel1.Controls.Add(m_txtNote);
            m_split.Panel2.Controls.Add(m_picture);
            Controls.Add(m_split);
            Controls.Add(tools);
            m_lstFiles.SelectedIndexChanged += (s, e) => ShowCurrent();
            // A double click hands the file name to the shell, which opens it with the program
            // registered for its type.
            m_lstFiles.DoubleClick += (s, e) =>
            {
                if (Current != null && Current.Attachment != null)
                    Process.Start(Current.Attachment.FileName);
            };
        }

        /// <summary>The category of the attachments in the store.</summary>
        public string Category
        {
            get { return m_category; }
        }

        public bool ShowCategory { get; set; }

        public bool ShowOwner { get; set; }

        public bool ShowPermission { get; set; }

        public int SplitterPosition
        {
            get { return m_split.SplitterDistance; }
            set { m_split.SplitterDistance = value; }
        }

        private IDataClassAttachment Current
        {
            // No selection gives null, which every caller checks before use.
            get { return m_lstFiles.SelectedIndex < 0 ? null : m_attachments[m_lstFiles.SelectedIndex]; }
        }

        /// <summary>Shows the attachments (none for null).</summary>
        public void ShowData(IList<IDataClassAttachment> attachments)
        {
            // A copy is kept, so adding and deleting here never change the caller's list.
            m_attachments = attachments == null ? new List<IDataClassAttachment>() : attachments.ToList();
            m_lstFiles.Items.Clear();
            m_lstFiles.Items.AddRange(m_attachments.Select(a => (object)(a.Attachment == null ? string.Empty : a.Attachment.FileName)).ToArray());
            // Selecting the first item raises SelectedIndexChanged, which shows it; with no items
            // the selection does not change, so the note and preview are cleared directly.
            if (m_lstFiles.Items.Count > 0)
                m_lstFiles.SelectedIndex = 0;
            else
                ShowCurrent();
        }

        /// <summary>Saves the note of the current attachment (its link and the service's file data).</summary>
        public bool SaveCurrent(out string message)
        {
            message = string.Empty;
            IDataClassAttachment current = Current;
            // Nothing selected or an unchanged note counts as success without saving anything.
            if (current == null || current.Note == m_txtNote.Text)
                return true;
            current.Note = m_txtNote.Text;
            // The linked row is saved first; if that fails the service is not updated, though the
            // note in memory already holds the new text.
            if (current.ConnectedData != null && !current.ConnectedData.Save(out message))
                return false;
            OperationResult result = m_attachmentToolsService.UpdateAttachment(current.Attachment);
            // A missing message becomes empty, so callers always get a string.
            message = result.Message ?? string.Empty;
            return result.Success;
        }

        private void ShowCurrent()
        {
            IDataClassAttachment current = Current;
            m_txtNote.Text = current == null ? string.Empty : current.Note;
            // The old preview is detached and disposed before the next one loads, so images do not
            // pile up while the user moves through the list.
            Image old = m_picture.Image;
            m_picture.Image = null;
            if (old != null)
                old.Dispose();
            if (current == null || current.Attachment == null)
                return;
            OperationResult<Stream> stream = m_attachmentToolsService.GetAttachmentStream(current.Attachment);
            if (!stream.Success)
                return;
            try
            {
                m_picture.Image = Image.FromStream(stream.ReturnValue);
            }
            catch (ArgumentException)
            {
                // Not a picture: the file is listed without preview.
            }
        }

        private void AddAttachment()
        {
            using (var dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                int attachmentId;
                OperationResult added;
                using (Stream stream = File.OpenRead(dialog.FileName))
                    added = m_attachmentToolsService.AddAttachment(m_category, stream, Path.GetFileName(dialog.FileName), out attachmentId);
                if (!added.Success)
                {
                    m_messageService.ShowError(added.Message);
                    return;
                }
                OperationResult<IEnumerable<AttachmentInfo>> infos = m_attachmentToolsService.GetAttachments(new[] { attachmentId });
                if (!infos.Success)
                {
                    m_messageService.ShowError(infos.Message);
                    return;
                }
                // The info read back by id feeds the factory, so the new link carries what the
                // service stored.
                IDataClassAttachment attachment = m_createNewAttachment(infos.ReturnValue.First());
                m_attachments.Add(attachment);
                m_lstFiles.Items.Add(attachment.Attachment.FileName);
                // Selecting the new last item shows its note and preview.
                m_lstFiles.SelectedIndex = m_lstFiles.Items.Count - 1;
            }
        }

        private void DeleteCurrent()
        {
            IDataClassAttachment current = Current;
            // The file name is the question's text; any answer but Yes cancels.
            if (current == null || m_messageService.AskYesNoQuestion(current.Attachment.FileName) != MessageServiceResult.Yes)
                return;
            // The stored file goes first; if that fails the link and the list stay untouched.
            OperationResult deleted = m_attachmentToolsService.DeleteAttachment(current.Attachment);
            if (!deleted.Success)
            {
                m_messageService.ShowError(deleted.Message);
                return;
            }
            if (current.ConnectedData != null)
                current.ConnectedData.Delete();
            m_attachments.Remove(current);
            // Reshowing the list rebuilds the items and selects the first one again.
            ShowData(m_attachments);
        }
    }
}
