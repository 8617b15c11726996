using System.IO;
using System.Windows.Forms;
using System;
using System.Diagnostics;

namespace DrataTro
{
public static class WTBDelegates
{
			/// <summary>
			/// Hilfsfunktion zum Setzen des ErrorLogs über die die statische
			/// Funktion WriteToErrorLog schreibt
			/// </summary>
		public static string Errorlog
			{
				// Sets the log path used by WriteToErrorLog.
				set { DrataTro.Properties.Settings.Default.ERRORLOG = value; }
			}
		/// <summary>
		/// statische Funktion zum Wegschreiben von Fehlern im Log
		/// </summary>
		/// <param name="msg">Message für MessageBox</param>
		/// <param name="ex">Exception-Objekt</param>
		/// <param name="showForUser">soll MessageBox angzeigt werden</param>
	public static void WriteToErrorLog(String msg, Exception ex, bool showForUser)
		{
			try
			{
                // The log is appended to. If it cannot be written, the details go into the message
                // box instead, which is then always shown.
                StreamWriter writer = new StreamWriter(DrataTro.Properties.Settings.Default.ERRORLOG, true);
				writer.Write(DateTime.Now.ToString() + " " + "Programm: "+Application.ProductName + " Version: " + Application.ProductVersion + "\n");
				writer.Write(ex.ToString() + "\n\n");
				writer.Write(ex.StackTrace);
				writer.Write("\n\n--------------------\n");
				writer.Close();
				if (showForUser)
                    MessageBox.Show(msg, "Programmfehler", MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch
			{
				msg = msg + "\n" + ex.Message + "\n" + ex.Source + "\n" + ex.StackTrace;
				MessageBox.Show(msg, "Programmfehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
