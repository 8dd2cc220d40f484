using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.AttachmentClient;
using Jalbeno.Core.Interfaces;
using Jalbeno.Framework;

namespace Jalbeno.Core.Forms
{
    /// <summary>
    /// The attachments of a row: a list of their files with their notes; Add puts a chosen file into the
    /// attachment store and links it (through the creating function), a double click opens a file.
    /// </summary>
    public class AttachmentPictureViewer : UserControl
    {
        private readonly IMessageService m_messageService;
        private readonly IAttachmentToolsService m_attachmentToolsService;
        private readonly Func<AttachmentInfo, IDataClassAttachment> m_createNewAttachment;
        private readonly SplitContainer m_split = new SplitContainer { Dock = DockStyle.Fill };
        private readonly ListBox m_list = new ListBox { Dock = DockStyle.Fill };
        private readonly TextBox m_note = new TextBox { Dock = DockStyle.Fill, Multiline = true };
        private readonly List<IDataClassAttachment> m_attachments = new List<IDataClassAttachment>();

        public AttachmentPictureViewer(IMessageService messageService, IAttachmentToolsService attachmentToolsService, string category, Func<AttachmentInfo, IDataClassAttachment> createNewAttachment)
        {
            m_messageService = messageService;
            m_attachmentToolsService = attachmentToolsService;
            m_createNewAttachment = createNewAttachment;
            Category = category;
            ToolStrip tools = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            tools.Items.Add("+", null, (sender, e) => AddAttachment());
            m_split.Panel1.Controls.Add(m_list);
            m_split.Panel1.Controls.Add(tools);
            m_split.Panel2.Controls.Add(m_note);
            Controls.Add(m_split);
            m_list.SelectedIndexChanged += (sender, e) => m_note.Text = Selected == null ? string.Empty : Selected.Note;
            m_list.DoubleClick += (sender, e) =>
            {
                if (Selected != null && Selected.Attachment != null)
                {
                    Process.Start(Selected.Attachment.FileName);
                }
            };
        }

        /// <summary>The category of the attachments in the store.</summary>
        public string Category { get; private set; }

        public bool ShowCategory { get; set; }

        public bool ShowOwner { get; set; }

        public bool ShowPermission { get; set; }

        public int SplitterPosition
        {
            get { return m_split.SplitterDistance; }
            set { m_split.SplitterDistance = value; }
        }

        private IDataClassAttachment Selected
        {
            get { return m_list.SelectedIndex < 0 ? null : m_attachments[m_list.SelectedIndex]; }
        }

        public void ShowData(IList<IDataClassAttachment> attachments)
        {
            m_attachments.Clear();
            m_attachments.AddRange(attachments);
            m_list.Items.Clear();
            m_list.Items.AddRange(m_attachments.Select(a => (object)(a.Attachment == null ? a.Note : System.IO.Path.GetFileName(a.Attachment.FileName))).ToArray());
        }

        private void AddAttachment()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                int attachmentId;
                OperationResult added;
                using (System.IO.Stream file = System.IO.File.OpenRead(dialog.FileName))
                {
                    added = m_attachmentToolsService.AddAttachment(Category, file, dialog.FileName, out attachmentId);
                }
                OperationResult<IEnumerable<AttachmentInfo>> stored = added.Success ? m_attachmentToolsService.GetAttachments(new[] { attachmentId }) : null;
                AttachmentInfo info = stored != null && stored.Success ? stored.ReturnValue.FirstOrDefault() : null;
                if (info == null)
                {
                    m_messageService.ShowWarning(added.Success ? dialog.FileName : added.Message);
                    return;
                }
                m_attachments.Add(m_createNewAttachment(info));
                ShowData(m_attachments.ToList());
            }
        }
    }
}
