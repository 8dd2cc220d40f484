/*
 * Shows a person's attachments as a person tab by hosting an AttachmentPictureViewer that fills
 * the control. Setting Person reads the person's link records and keeps those the user may see. It
 * then fetches the matching attachment details from the attachment tools service and hands the
 * paired list to the viewer. When the viewer adds a file it calls back into CreateNewAttachment,
 * which stores a new link record for the current person. Save passes straight through to the
 * viewer's SaveCurrent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.AttachmentClient;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;

namespace Jalbeno.Kontakt.Forms.Controls
{
    public partial class PersonAttachmentPage : UserControl, IPersonTabControl
    {
        private readonly IMessageService m_messageService;
        private readonly IAttachmentToolsService m_attachmentToolsService;

        private ts_DataPersonal m_person;
        private readonly AttachmentPictureViewer m_control;

        public PersonAttachmentPage(IMessageService messageService, IAttachmentToolsService attachmentToolsService)
        {
            m_messageService = messageService;
            m_attachmentToolsService = attachmentToolsService;

            InitializeComponent();

            // The viewer receives CreateNewAttachment as a callback, so each new upload is linked
            // to whatever Person is current when the callback fires.
            m_control = new AttachmentPictureViewer(messageService, attachmentToolsService, "PersonAttachments", CreateNewAttachment);
            Controls.Add(m_control);
            m_control.Dock = DockStyle.Fill;
        }

        public void RejectChanges()
        {
        }

        public void Save()
        {
            string message;
            // A failed save only shows a warning; nothing is thrown and the page keeps its state.
            if (!m_control.SaveCurrent(out message))
                m_messageService.ShowWarning(message);
        }

        public IPersonControl ParentContainer { get; set; }

        public ts_DataPersonal Person
        {
            get { return m_person; }
            set
            {
                m_person = value;
                // A null person and a failed attachment lookup both reach ShowData as null.
                m_control.ShowData(value == null ? null : GetAttachments(value));
            }
        }

        public string Caption
        {
            get { return Properties.Resources.PersonAttachmentPage_Caption; }
        }

        public Image Image
        {
            get { return null; }
        }

        public int Sort
        {
            get { return 210; }
        }

        public bool HasReadPermission
        {
            // The tab counts as readable only while the attachment service is reachable, whichever
            // person is selected.
            get { return m_attachmentToolsService.IsAttachmentServiceAvailable(); }
        }

        /// <summary>
        /// Needs Person to be set, because the new link record takes its person number and owner
        /// group from it. The record is saved at once, before the pair is returned to the viewer.
        /// </summary>
        private IDataClassAttachment CreateNewAttachment(AttachmentInfo attachment)
        {
            ts_DataPersonAttachment_C dcClass = new ts_DataPersonAttachment_C(ts_evt.aktConnection, -100);
            var data = dcClass.GetNew();

            data.AttachmentId = attachment.Id;
            data.PersonId = Person.PersNr;
            data.Owner = Person.BesitzerGruppe;

            data.Save();

            return new PersonAttachment
            {
                Attachment = attachment,
                PersonAttachmentData = data
            };
        }

        private IList<IDataClassAttachment> GetAttachments(ts_DataPersonal person)
        {
            var attachments = new ts_DataPersonAttachment_C(ts_evt.aktConnection, person).ToList();

            // Collects the groups in which the user holds write right in the attachment area.
            var userGroups = ts_evt.Security.User.UserGroups
                .Where(ug => ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Anhang && ug.Schreiben == GroupRight.Write)
                .Select(ug => ug.Gruppe).ToList();

            // Non-public attachments are kept only when their owner is one of those groups; all
            // public ones pass.
            attachments = attachments.Where(d => d.PublicPermission == PublicPermission.Public ||
                                                 userGroups.Contains(d.Owner)).ToList();

            var ids = attachments.Select(d => d.AttachmentId).ToArray();

            // Ermittle die zugehörigen Attachments vom FileService.
            var result = m_attachmentToolsService.GetAttachments(ids);
            // On a failed lookup the error is shown and null is returned, so the viewer gets no
            // list at all rather than a list without details.
            if (!result.Success)
            {
                m_messageService.ShowError(result.Message);
                return null;
            }

            // Hole alle Attachments in ein Dictionary.
            var dict = result.ReturnValue.ToDictionary(a => a.Id);

            return attachments
                .Select(d => new PersonAttachment
                {
                    Attachment = dict[d.AttachmentId],
                    PersonAttachmentData = d
                })
                .ToList<IDataClassAttachment>();
        }
    }
}
