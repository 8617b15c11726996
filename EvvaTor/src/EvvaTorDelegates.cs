/*
 * Appends an error report to the file named by the ERRORLOG setting: a timestamp, product name and
 * version, the full exception text and a separator line. It can then show msg in an error box.
 */
using System;

namespace EvvaTor
{
    class EvvaTorDelegates
    {
        public static void WriteToErrorLog(string msg, Exception ex, bool showForUser)
        {
            try
            {
                System.IO.StreamWriter logfile;
                logfile = new System.IO.StreamWriter(EvvaTor.Properties.Settings.Default.ERRORLOG, true);
                logfile.Write(DateTime.Now.ToString() + " Programm: " + System.Windows.Forms.Application.ProductName
                    + " Version: " + System.Windows.Forms.Application.ProductVersion + "\n");
                logfile.Write(ex.ToString() + "\n");
                logfile.Write("\n--------------------\n");
                logfile.Close();
                if (showForUser)
                {
                    System.Windows.Forms.MessageBox.Show(msg, "Programmfehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            catch 
            {
                // If anything in the try fails, the box is shown even when showForUser is false,
                // with the exception's message, source and stack trace added to msg.
                msg = msg + "\n" + ex.Message + "\n" + ex.Source + "\n" + ex.StackTrace;
                System.Windows.Forms.MessageBox.Show(msg, "Programmfehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
