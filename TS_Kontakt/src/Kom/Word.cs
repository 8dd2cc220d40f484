/*
 * Drives Microsoft Word through late-bound COM calls, with every call going through InvokeMember
 * on the type from the "Word.Application" ProgID or on the runtime type of a returned COM object.
 * The public constructor attaches to a running Word, or starts a new visible one if that fails.
 * OpenDocument, AddNewDocument or ShowDialog with wdNew/wdOpen set m_wordDocument, which the
 * bookmark, path, save and mail merge members then use, so one of them must succeed first. Many
 * members log failures and return null, false or an empty string. GetSelection, TypeText,
 * DeleteSelection and the merge-field helpers let exceptions reach the caller, and Activate logs
 * and rethrows.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using Common.Logging;

namespace Jalbeno.Kontakt.Kom
{
    public class Word
    {
        private readonly ILog m_log;
        /// <summary>
        /// The COM Word.Application object; it is set by OpenInstance or GetInstance during
        /// construction and is the target of every application-level call.
        /// </summary>
        private object m_wordApplication = null; //habe App
        /// <summary>
        /// The document that the bookmark, save, path and mail merge calls act on; it stays null
        /// until a document is opened, added or picked in a dialog.
        /// </summary>
        private object m_wordDocument = null;//habe ich noch ein Doc

        /// <summary>
        /// Always passes false, so a running Word is preferred over starting a new one.
        /// </summary>
        public Word(ILog log)
            : this(log, false)
        {
        }

        /// <summary>
        /// This initializer runs before the constructor body, so the type is ready when
        /// OpenInstance or GetInstance use it.
        /// </summary>
        private readonly System.Type m_wordApplicationType = System.Type.GetTypeFromProgID("Word.Application");

        /// <summary>
        /// With newInstance true a fresh Word is always started; with false GetInstance tries the
        /// running one and falls back to a new one itself.
        /// </summary>
        private Word(ILog log, bool newInstance)
        {
            m_log = log;
            if (newInstance)
            {
                //neues Word öffnen
                this.OpenInstance();
            }
            else
            {
                this.GetInstance();
            }
        }

        public void Activate()
        {
            try
            {
                // Brings the Word window to the foreground; failures are logged and rethrown so
                // the caller learns that Word is not reachable.
                m_wordApplicationType.InvokeMember("Activate", BindingFlags.InvokeMethod, null, m_wordApplication, null);
            }
            catch (Exception ex)
            {
                m_log.Error(m => m("Unknown Error"), ex);
                throw;
            }
        }

        private void OpenInstance()
        {
            try
            {
                m_wordApplication = System.Activator.CreateInstance(m_wordApplicationType);
                // Passing -1 as Visible sets the COM boolean true, so the started Word is shown to
                // the user.
                m_wordApplicationType.InvokeMember("Visible", BindingFlags.SetProperty, null, m_wordApplication, new object[] { -1 });
            }
            catch (Exception ex)
            {
                m_log.Error(m => m("Unknown Error"), ex);
                // Rethrowing lets construction fail when Word cannot be started at all.
                throw;
            }
        }

        public void GetInstance()
        {
            try
            {
                // GetActiveObject throws when no Word is running. Any failure in this block,
                // including setting Visible, ends in OpenInstance, which starts a separate
                // instance.
                m_wordApplication = Marshal.GetActiveObject("Word.Application");
                m_wordApplicationType.InvokeMember("Visible", BindingFlags.SetProperty, null, m_wordApplication, new object[] { -1 });
            }
            catch (Exception)
            {
                this.OpenInstance();
            }
        }

        private object GetDocuments()
        {
            try
            {
                // Returns the Documents collection, or null after logging. Callers call GetType on
                // the result, so a null ends in their own catch.
                return m_wordApplicationType.InvokeMember("Documents", BindingFlags.GetProperty, null, m_wordApplication, null);
            }
            catch (Exception ex)
            {
                m_log.Error(m => m("Unknown Error"), ex);
            }
            return null;
        }

        public bool IsAlive()
        {
            try
            {
                // GetMailMerge serves only as a probe: it needs both the application and
                // m_wordDocument to respond, so a closed Word, a closed document or no document at
                // all gives false.
                GetMailMerge();
                return true;
            }
            catch (Exception ex)
            {
                m_log.Error(m => m("Unknown Error"), ex);
                return false;
            }
        }

        public void OpenDocument(string documentPath)
        {
            // A path that does not exist is skipped silently and leaves the current document
            // unchanged.
            if (File.Exists(documentPath))
            {
                try
                {
                    object documents = GetDocuments();
                    // InvokeMember on the COM object's runtime type dispatches "Open" by name. The
                    // opened document becomes the current one.
                    this.m_wordDocument = documents.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, documents, new object[] { documentPath });
                }
                catch (Exception ex)
                {
                    m_log.Error(m => m("Unknown Error"), ex);
                }
            }
        }

        public void AddNewDocument(string templatePath)
        {
            if (File.Exists(templatePath))
            {
                try
                {
                    object documents = GetDocuments();
                    // Documents.Add with a template path creates a new document based on that
                    // template and makes it current.
                    this.m_wordDocument = documents.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, documents, new object[] { templatePath });
                }
                catch (Exception ex)
                {
                    m_log.Error(m => m("Unknown Error"), ex);
                }
            }
        }

        public void AddNewDocument()
        {
            try
            {
                object documents = this.GetDocuments();
                // Without arguments Add uses Word's default template.
                this.m_wordDocument = documents.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, documents, null);
            }
            catch (Exception ex)
            {
                m_log.Error(m => m("Unknown Error"), ex);
            }
        }

        private object GetDialogs()
        {
            try
            {
                return m_wordApplicationType.InvokeMember("Dialogs", BindingFlags.GetProperty, null, m_wordApplication, null);
            }
            catch (Exception ex)
            {
                m_log.Error(m => m("Unknown Error"), ex);
            }
            return null;
        }

        public void ShowDialog(wordDialog dialogId)
        {
            try
            {
                object dialogs = this.GetDialogs();
                // The enum value is passed to Dialogs.Item as the dialog id; Show blocks until the
                // user closes the dialog.
                object dialog = dialogs.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, dialogs, new object[] { dialogId });
                dialog.GetType().InvokeMember("Show", BindingFlags.InvokeMethod, null, dialog, null);
                // Only the New and Open dialogs can change which document is active, so only then
                // is ActiveDocument taken over; if reading it fails, the error is logged and the
                // previous document stays.
                if (dialogId == wordDialog.wdNew || dialogId == wordDialog.wdOpen)
                {
                    m_wordDocument = m_wordApplicationType.InvokeMember("ActiveDocument", BindingFlags.GetProperty, null, m_wordApplication, null);
                }
            }
            catch (Exception ex)
            {
                m_log.Error(m => m("Unknown Error"), ex);
            }
        }

        public bool SelectBookmark(string bookmarkName)
        {
            try
            {
                object bookmarks = this.GetBookmarks();
                // Exists is checked before Item, so a missing name returns false without going
                // through the error path.
                bool exists = (bool)bookmarks.GetType().InvokeMember("Exists", BindingFlags.InvokeMethod, null, bookmarks, new object[] { bookmarkName });
                if (exists == true)
                {
                    object bookmark = bookmarks.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, bookmarks, new object[] { bookmarkName });
                    bookmark.GetType().InvokeMember("Select", BindingFlags.InvokeMethod, null, bookmark, null);
                    return true;
                }
            }
            catch (Exception ex)
            {
                m_log.Error(m => m("Unknown Error"), ex);
            }
            return false;
        }

        /// <summary>
        /// Returns the bookmark's Range COM object, which MailMergeFieldsAdd uses as the place to
        /// insert a merge field; null for a missing bookmark or on error.
        /// </summary>
        public object GetRangeOfBookmark(string bookmarkName)
        {
            try
            {
                object bookmarks = this.GetBookmarks();
                bool exists = (bool)bookmarks.GetType().InvokeMember("Exists", BindingFlags.InvokeMethod, null, bookmarks, new object[] { bookmarkName });
                if (exists == true)
                {
                    object bookmark = bookmarks.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, bookmarks, new object[] { bookmarkName });
                    return bookmark.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, bookmark, null);                    
                }
            }
            catch (Exception ex)
            {
                m_log.Error(m => m("Unknown Error"), ex);
            }
            return null;
        }

        private object GetBookmarks()
        {
            // Throws when no document is set; both callers catch and log it.
            return m_wordDocument.GetType().InvokeMember("Bookmarks", BindingFlags.GetProperty, null, m_wordDocument, null);
        }

        public void DeleteSelection()
        {
            object selection = this.GetSelection();
            if (selection != null)
            {
                // Deletes whatever is selected in the active window, for example text selected by
                // SelectBookmark.
                selection.GetType().InvokeMember("Delete", BindingFlags.InvokeMethod, null, selection, null);
            }
        }

        public object GetSelection()
        {
            return this.m_wordApplicationType.InvokeMember("Selection", BindingFlags.GetProperty, null, m_wordApplication, null);
        }

        public void TypeText(string text)
        {
            // An empty string deletes the current selection rather than typing nothing; a null
            // text is not equal to string.Empty and goes on to TypeText.
            if (text == string.Empty)
            {
                this.DeleteSelection();
                return;
            }
            object selection = this.GetSelection();
            if (selection != null)
            {
                selection.GetType().InvokeMember("TypeText", BindingFlags.InvokeMethod, null, selection, new object[] { text });
            }
        }

        public string GetDocumentPath()
        {
            string st = string.Empty;
            // The type is read outside the try, so with no current document the exception reaches
            // the caller instead of returning an empty string.
            System.Type tp = m_wordDocument.GetType();
            try
            {
                // Joins the folder and file name, e.g. "C:\Docs" and "Brief.docx" give
                // "C:\Docs\Brief.docx"; for a never-saved document Path is empty and only the name
                // is returned.
                st = System.IO.Path.Combine((string)tp.InvokeMember("Path", BindingFlags.GetProperty, null, m_wordDocument, null),
                (string)tp.InvokeMember("Name", BindingFlags.GetProperty, null, m_wordDocument, null));
            }
            catch (Exception ex)
            {
                m_log.Error(m => m("Unknown Error"), ex);
            }
            return st;
        }

        public void SaveDocument(string file, Word.FileFormatEnum format)
        {
            try
            {
                // The format enum is passed as its int value to SaveAs together with the target
                // file name.
                m_wordDocument.GetType().InvokeMember("SaveAs", BindingFlags.InvokeMethod, null, m_wordDocument, new object[] { file, (int)format });
            }
            catch (Exception ex)
            {
                m_log.Error(m => m("Unknown Error"), ex);
            }
        }

        /// <summary>
        /// Write-only; setting it changes the merge type of the current document, and errors are
        /// logged.
        /// </summary>
        public MainDocumentTypeEnum MainDocumentType
        {
            set
            {
                try
                {
                    object mailMerge = GetMailMerge();
                    mailMerge.GetType().InvokeMember("MainDocumentType", BindingFlags.SetProperty, null, mailMerge, new object[] { (int)value });
                }
                catch (Exception ex)
                {
                    m_log.Error(m => m("Unknown Error"), ex);
                }
            }
        }

        private object GetMailMerge()
        {
            // Throws when no document is set; callers either catch it or pass the exception on.
            return m_wordDocument.GetType().InvokeMember("MailMerge", BindingFlags.GetProperty, null, m_wordDocument, null);
        }

        private object MailMergeFields()
        {
            object mailMerge = GetMailMerge();
            return mailMerge.GetType().InvokeMember("Fields", BindingFlags.GetProperty, null, mailMerge, null);
        }

        public void MailMergeFieldsAdd(string bookmarkName, string fieldName)
        {
            object fields = this.MailMergeFields();
            // The field is inserted at the bookmark's range; exceptions from this call reach the
            // caller.
            fields.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, fields, new object[] { GetRangeOfBookmark(bookmarkName), fieldName });
        }

        public int MailMergeCount()
        {
            object fields = this.MailMergeFields();
            // The COM Count value is unboxed to int; errors are not caught here.
            return (int)fields.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, fields, null);
        }

        /// <summary>
        /// Runs the merge on the current document; it needs a data source opened through
        /// MailMergeOpenDataSource and a main document type set first.
        /// </summary>
        public void SerienDruckStarten()
        {
            try
            {
                object mailMerge = this.GetMailMerge();
                mailMerge.GetType().InvokeMember("Execute", BindingFlags.InvokeMethod, null, mailMerge, null);
            }
            catch (Exception ex)
            {
                m_log.Error(m => m("Unknown Error"), ex);
            }
        }

        public string MailMergeOpenDataSource
        {
            set
            {
                try
                {
                    object mailMerge = this.GetMailMerge();
                    // The value is passed as the only argument of OpenDataSource, that is its Name
                    // parameter, the data source file.
                    mailMerge.GetType().InvokeMember("OpenDataSource", BindingFlags.InvokeMethod, null, mailMerge, new object[] { value });
                }
                catch (Exception ex)
                {
                    m_log.Error(m => m("Unknown Error"), ex);
                }
            }

        }

        /// <summary>
        /// The values are the dialog ids given to Dialogs.Item in ShowDialog.
        /// </summary>
        public enum wordDialog : int
        {
            wdNew = 79,
            wdOpen = 80,
            wdSave = 84
        }

        /// <summary>
        /// The values are passed to SaveAs as the file format.
        /// </summary>
        public enum FileFormatEnum
        {
            wdFormatDocument = 0,
            wdFormatRTF = 6
        }

        /// <summary>
        /// The values are written to MailMerge.MainDocumentType.
        /// </summary>
        public enum MainDocumentTypeEnum
        {
            wdNotAMergeDocument = -1,
            wdFormLetters = 0
        }
    }
}
