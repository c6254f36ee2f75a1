/*
 * Handles Windows Forms thread exceptions: it writes a crash report through the shared
 * support-report singleton to ReportPath plus ".zip", shows the message in a modal dialog, then
 * exits the application.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace StatusJ5000.Tracing
{
    public class ThreadExceptionHandler
    {
        public string ReportPath;
        private readonly TorlafenSupportReportST _supportReport;

        public ThreadExceptionHandler(string sPath)
        {
            ReportPath = sPath;
            _supportReport = TorlafenSupportReportST.Instance;
        }

        /// <summary>
        /// The dialog is modal, so Application.Exit runs only after the user dismisses it, and the
        /// report is already written by then.
        /// </summary>
        public void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ShowThreadExceptionDialog(e.Exception);
            Application.Exit();
        }

        public void ShowThreadExceptionDialog(Exception ex)
        {
            string errorMsg = "Unhandled Exception:\r\n\r\n"
                                + ex.Message
                                + "\r\n\r\n"
                                + ex.GetType()
                                + "\r\n\r\nStack Trace:\r\n"
                                + ex.StackTrace;
            string errorMsgMessageBox = ex.Message + "\r\n\r\nCrash Report will be saved here:\r\n" + ReportPath + ".zip";
            string sSaveResult;
            // Passing false leaves Crashes-folder files out of the zip and in place; sSaveResult
            // is not used afterwards.
            _supportReport.GenerateReport(ReportPath, errorMsg, out sSaveResult, false);
            FormMessageBox oMessageBox = new FormMessageBox(errorMsgMessageBox, "Unhandled Exception", "OK", DialogResult.OK);

            oMessageBox.ShowDialog();
        }
    }
}
