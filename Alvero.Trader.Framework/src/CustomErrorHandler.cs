/*
 * Logs unhandled exceptions from non-UI threads and from Windows Forms UI threads through NLog,
 * building one message from the whole chain of inner exceptions. Each handler logs the combined
 * message and then the exception itself. Only if logging throws does it show a fatal error box and
 * then close the application. The logger is a static field set in the constructor, so an instance
 * must be created before either handler runs.
 */
using System;
using System.Text;
using NLog;
using System.Threading;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Alvero.Trader.Framework
{
    public class CustomErrorHandler
    {
        /// <summary>
        /// Shared by all instances; each new instance reassigns it.
        /// </summary>
        private static Logger log;

        public CustomErrorHandler()
        {
            log = global::NLog.LogManager.GetCurrentClassLogger();
        }

        public void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {

            string fullErrorMessage = "";
            try
            {
                // If ExceptionObject is not an Exception, this cast throws, so the catch runs with
                // an empty message.
                fullErrorMessage = "Unhandled Application Exeption : " + GetException((Exception)e.ExceptionObject);
                log.Error(fullErrorMessage);
                log.ErrorException(sender.ToString(), (Exception)e.ExceptionObject);

            }
            catch
            {
                try
                {
                    XtraMessageBox.Show("Fatal Error : " + fullErrorMessage, "Fatal Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
                }
                finally
                {
                    // Runs whichever button is pressed, and even if the message box throws.
                    Application.Exit();
                }
            }

            // Do not exit application if w can recover..
            return;
        }

        public void OnThreadException(object sender, ThreadExceptionEventArgs t)
        {
            string fullErrorMessage = "";
            try
            {
                fullErrorMessage = "Unhandled Application Exeption : " + GetException(t.Exception);
                log.Error(fullErrorMessage);
                // Convert.ToString gives an empty string for a null sender.
                log.TraceException(Convert.ToString(sender), t.Exception);

            }
            catch
            {
                try
                {
                    XtraMessageBox.Show("Fatal Error : " + fullErrorMessage, "Fatal Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
                }
                finally
                {
                    Application.Exit();
                }
            }

            // Do not exit application if w can recover..
            return;
        }

        /// <summary>
        /// Joins messages from the outermost to the innermost exception, each pair separated by
        /// blank lines, then adds only the innermost stack trace. For A wrapping B, the result is
        /// A's message, a gap, B's message, a gap, then B's stack trace.
        /// </summary>
        private string GetException(Exception e)
        {
            StringBuilder errorText = new StringBuilder();
            errorText.AppendLine(e.Message);
            while (e.InnerException != null)
            {
                e = e.InnerException;
                errorText.AppendLine(Environment.NewLine);
                errorText.AppendLine(e.Message);
            }
            errorText.AppendLine(Environment.NewLine);
            errorText.AppendLine(e.StackTrace);
            return errorText.ToString();
        }
    }
}
