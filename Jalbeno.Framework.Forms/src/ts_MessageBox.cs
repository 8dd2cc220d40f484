using System;
using System.Windows.Forms; 
using Jalbeno.Framework;
using Jalbeno.Framework.Logging;
using Jalbeno.Framework.Annotations;  

namespace Jalbeno.Framework.Forms
{
    /// <summary>Class designed to show standard message boxes.</summary>
    public static class ts_MessageBox
    {
        /// <summary>
        /// Every overload without a caption parameter shows this string in the title bar, so
        /// changing it changes the caption of all default-caption dialogs at once.
        /// </summary>
        private const string DefaultCaption = "Jalbeno"; 
        /// <summary>Shows a warning message ("!!" icon) with specified text and predefined caption ("Jalbeno").</summary>
        /// <param name="text">The message to display.</param>
        public static void ShowWarning([LocalizationRequired(true)] string text)
        {
            ShowWarning(text, DefaultCaption);
        }


        /// <summary>Shows warning message ("!!" icon) with specified text and caption.</summary>
        /// <param name="text">Message text to display.</param>
        /// <param name="caption">The text to display in the title bar of the message box.</param>
        public static void ShowWarning([LocalizationRequired(true)] string text, [LocalizationRequired(true)] string caption)
        {
            // The plain overloads that call MessageBox.Show directly are where the icon is chosen.
            // Exclamation is the "!!" icon; the other warning overloads end up here, so changing
            // it changes every OK-only warning.
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }


        /// <summary>Shows warning message ("!!" icon) with specified text and exception details. Caption is "Jalbeno".</summary>
        /// <param name="text">Message text to display.</param>
        /// <param name="ex">Exception details.</param>
        public static void ShowWarning([LocalizationRequired(true)] string text, Exception ex)
        {
            if (ex != null)
            {
                // Only the exception's Message is appended, never the stack trace or inner
                // exceptions. Two line breaks leave one blank line between the caller's text and
                // the message, e.g. "Save failed" plus "Access denied" shows as two paragraphs. A
                // null ex leaves the text exactly as passed in.
                text = text + Environment.NewLine + Environment.NewLine + ex.Message;
            }
            ShowWarning(text);
        }


        /// <summary>Shows warning message ("!!" icon) with specified exception details and text ("An error occured").</summary>
        /// <param name="ex">Exception to show.</param>
        public static void ShowWarning(Exception ex)
        {
            // The shared resource string becomes the body text here, not the caption; the caption
            // still falls back to DefaultCaption through the text-and-exception overload.
            ShowWarning(ts_MessageBox_SR.AnErrorAccuredCaption, ex);
        }


        /// <summary>Shows warning message ("!!" icon) with specified text, exception and logs exception object to predefined exception log file.</summary>
        /// <param name="text">Message text to display.</param>
        /// <param name="ex">Exception details.</param>
        public static void ShowWarningAndLog([LocalizationRequired(true)] string text, Exception ex)
        {
            // Logging comes before the dialog because MessageBox.Show blocks until the user closes
            // it; the exception is recorded even if the user leaves the dialog open or the process
            // ends while it is showing.
            ts_Logging.LogMessage(ex);
            ShowWarning(text, ex);
        }


        /// <summary>Shows warning message ("!!" icon) with specified exception details and text ("An error occured") and logs it to exception log file.</summary>
        /// <param name="ex">Exception to show and log.</param>
        public static void ShowWarningAndLog(Exception ex)
        {
            // Same ordering as the text overload: log first, then block on the modal warning.
            ts_Logging.LogMessage(ex);
            ShowWarning(ex);
        }

        /// <summary>Shows information message (i icon) with specified text and Jalbeno caption.</summary>
        /// <param name="text">Message text to display.</param>
        public static void ShowInformation([LocalizationRequired(true)] string text)
        {
            ShowInformation(text, DefaultCaption);
        }


        /// <summary>Shows information message (i icon) with specified text and caption.</summary>
        /// <param name="text">Message text to display.</param>
        /// <param name="caption">The text to display in the title bar of the message box.</param>
        public static void ShowInformation([LocalizationRequired(true)] string text, [LocalizationRequired(true)] string caption)
        {
            // Asterisk shows the standard information ("i") icon.
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }


        /// <summary>Shows question message (? icon) with specified text and caption and Yes - No buttons.</summary>
        /// <param name="text">Message text to display.</param>
        /// <param name="caption">The text to display in the title bar of the message box.</param>
        /// <returns>Result of dialog (Yes or No).</returns>
        public static DialogResult ShowYesNoQuestion([LocalizationRequired(true)] string text, [LocalizationRequired(true)] string caption)
        {
            // The caller receives DialogResult.Yes or DialogResult.No. With YesNo buttons the
            // dialog offers no Cancel button.
            return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }


        /// <summary>Shows question message (? icon) with specified text and caption and Yes - No buttons.</summary>
        /// <param name="text">Message text to display.</param>
        /// <param name="caption">The text to display in the title bar of the message box.</param>
        /// <param name="defaultButton">Default button out of two (Yes or No) to be pressed when form is open.</param>
        /// <returns>Result of dialog (Yes or No).</returns>
        public static DialogResult ShowYesNoQuestion([LocalizationRequired(true)] string text, [LocalizationRequired(true)] string caption, MessageBoxDefaultButton defaultButton)
        {
            // defaultButton picks which button has focus when the dialog opens. Only Button1 (Yes)
            // and Button2 (No) match the two buttons shown.
            return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton);
        }


        /// <summary>Shows warning message (!! icon) with specified text and caption and Yes - No buttons.</summary>
        /// <param name="text">Message text to display.</param>
        /// <param name="caption">The text to display in the title bar of the message box.</param>
        /// <returns>Result of dialog (Yes or No).</returns>
        public static DialogResult ShowYesNoWarning([LocalizationRequired(true)] string text, [LocalizationRequired(true)] string caption)
        {
            // Same Yes/No dialog as ShowYesNoQuestion, but with the warning icon. Use it for
            // questions whose "Yes" answer has consequences the user should notice.
            return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
        }


        /// <summary>Shows warning message (!! icon) with specified text (caption: Jalbeno) and Yes - No buttons.</summary>
        /// <param name="text">Message text to display.</param>
        /// <returns>Result of dialog (Yes or No).</returns>
        public static DialogResult ShowYesNoWarning([LocalizationRequired(true)] string text)
        {
            return ShowYesNoWarning(text, DefaultCaption);
        }


        /// <summary>Shows question message (? icon) with specified text (caption: Jalbeno) and Yes - No buttons.</summary>
        /// <param name="text">Message text to display.</param>
        /// <returns>Result of dialog (Yes or No).</returns>
        public static DialogResult ShowYesNoQuestion([LocalizationRequired(true)] string text)
        {
            return ShowYesNoQuestion(text, DefaultCaption);
        }


        /// <summary>Shows question message (? icon) with specified text (caption: Jalbeno) and Yes - No buttons.</summary>
        /// <param name="text">Message text to display.</param>
        /// <param name="defaultButton">Default button out of two (Yes or No) to be pressed when form is open.</param>
        /// <returns>Result of dialog (Yes or No).</returns>
        public static DialogResult ShowYesNoQuestion([LocalizationRequired(true)] string text, MessageBoxDefaultButton defaultButton)
        {
            return ShowYesNoQuestion(text, DefaultCaption, defaultButton);
        }


        /// <summary>Shows error message (X icon) with specified text, caption and exception details.</summary>
        /// <param name="text">Message text to display.</param>
        /// <param name="caption">The text to display in the title bar of the message box.</param>
        /// <param name="ex">Exception to show.</param>
        public static void ShowError(
            [LocalizationRequired(true)] string text,
            [LocalizationRequired(true)] string caption,
            Exception ex)
        {
            if (ex != null)
            {
                // Same composition as the warning overload: the caller's text, a blank line, then
                // ex.Message. Nothing is appended when ex is null.
                text = text + Environment.NewLine + Environment.NewLine + ex.Message;
            }
            ShowError(text, caption);
        }


        /// <summary>Shows error message (X icon) with specified text (caption: Jalbeno) and exception details.</summary>
        /// <param name="text">Message text to display.</param>
        /// <param name="ex">Exception to show.</param>
        public static void ShowError(
            [LocalizationRequired(true)] string text,
            Exception ex)
        {
            ShowError(text, DefaultCaption, ex);
        }


        /// <summary>Shows error message (X icon) with specified exception details and text ("An error occured").</summary>
        /// <param name="ex">Exception to show.</param>
        public static void ShowError(
            Exception ex)
        {
            // As in ShowWarning(Exception), the resource string is used as the message body and
            // DefaultCaption as the title.
            ShowError(ts_MessageBox_SR.AnErrorAccuredCaption, ex);
        }


        /// <summary>Shows error message (X icon) with specified text and caption.</summary>
        /// <param name="text">Message text to display.</param>
        /// <param name="caption">The text to display in the title bar of the message box.</param>
        public static void ShowError(
            [LocalizationRequired(true)] string text, string caption)
        {
            // Hand shows the error ("X") icon. All ShowError overloads that take no caption or add
            // an exception route through this one.
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }


        /// <summary>Shows error message (X icon) with specified text (caption: Jalbeno).</summary>
        /// <param name="text">Message text to display.</param>
        public static void ShowError(
            [LocalizationRequired(true)] string text)
        {
            ShowError(text, DefaultCaption);
        }

        /// <summary>Shows warning message (!! icon) with specified text (caption: Jalbeno) and Yes - No - Cancel buttons</summary>
        /// <param name="text">Message text to display.</param>
        /// <returns>Dialog box result (Yes, No or Cancel)</returns>
        public static DialogResult ShowYesNoCancelWarning(
          [LocalizationRequired(true)] string text)
        {
            // This overload calls MessageBox.Show itself with DefaultCaption instead of forwarding
            // to the caption overload. A change to the buttons or icon must be made in both
            // YesNoCancel overloads.
            return MessageBox.Show(text, DefaultCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
        }


        /// <summary>Shows warning message (!! icon) with specified text and caption and Yes - No - Cancel buttons</summary>
        /// <param name="text">Message text to display.</param>
        /// <param name="caption">The text to display in the title bar of the message box.</param>
        /// <returns>Dialog box result (Yes, No or Cancel)</returns>
        public static DialogResult ShowYesNoCancelWarning(
            [LocalizationRequired(true)] string text, string caption)
        {
            // Callers must handle three results: Yes, No and Cancel.
            return MessageBox.Show(text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
        }
    }

}
