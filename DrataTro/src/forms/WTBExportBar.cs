/*
 * A modal progress dialog that exports the chosen authors' entries. It creates a temporary
 * competition from the same definition, copies each author's picture rows and files into it, and
 * syncs the author data. It then closes the temporary databases, compresses the folder into the
 * export file, and removes the temporary folder again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

using EvvaTor;

namespace DrataTro.forms
{
	/// <summary>
	/// Fortschrittsanzeige für den Export: baut beim Anzeigen im Temp-Ordner einen Wettbewerb
	/// "bswexport" mit den Einsendungen, Bildern und Autoren der gewählten Autoren, packt ihn in
	/// die Exportdatei und schließt sich. Der Import (BildeingabeForm) entpackt genau diesen Ordner.
	/// </summary>
	public class WTBExportBar : Form
	{
		private IContainer components;

		private Panel panel1;

		private Label labelInfo;

		private ProgressBar progressBar;

		private string exportfile;
		private TALDENOData taldeno;
		private Wettbewerb wtb;
		private List<long> autids;
		private WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);

		public WTBExportBar(string exportfile, TALDENOData taldeno, Wettbewerb wtb, List<long> autids)
		{
			InitializeComponent();
			this.exportfile = exportfile;
			this.taldeno = taldeno;
			this.wtb = wtb;
			this.autids = autids;
			// With Step set to 1, one PerformStep per author fills the bar exactly, e.g. 3 authors
			// give a Maximum of 3 and three steps.
			progressBar.Maximum = autids.Count;
		}

		/// <summary>
		/// Der Export läuft einmal beim ersten Anzeigen; danach schließt sich der Dialog
		/// (DialogResult OK bei Erfolg, Abort nach einem Fehler).
		/// </summary>
		private void WTBExportBar_Shown(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				// The export runs on the UI thread inside Shown, so the explicit Refresh calls are
				// what let the label and the bar repaint during the work.
				Refresh();
				exportieren();
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				ERR.Invoke("Fehler beim Exportieren der Einsendungen:\n" + ex.Message, ex, true);
				DialogResult = DialogResult.Abort;
			}
			finally
			{
				Cursor = Cursors.Default;
				// Close runs after both outcomes, so the caller's ShowDialog returns with either
				// OK or Abort.
				Close();
			}
		}

		/// <summary>
		/// Ein alter Ordner "bswexport" wird zuerst gelöscht, sonst kämen dessen Bilder mit in den
		/// Export. Der Temp-Ordner wird auch nach einem Fehler entfernt.
		/// </summary>
		private void exportieren()
		{
			string exportdir = Path.GetTempPath() + "bswexport";
			Wettbewerb exportwtb = null;
			try
			{
				if (Directory.Exists(exportdir)) Directory.Delete(exportdir, true);
				// The new competition is built in the temp folder from the source definition file;
				// its picture folder receives the files copied below.
				exportwtb = new DrataTro.data.WTBLoader().wtbCreate(wtb.Pfad + "\\" + wtb.Xml, exportdir, true);
				int n = 0;
				foreach (long autid in autids)
				{
					labelInfo.Text = "Exportiere Autor " + (++n).ToString() + " von " + autids.Count.ToString() + " ...";
					foreach (DataRow row in wtb.getBilderByAutor(autid).Rows)
					{
						// Thumbnails are not loaded, since the rows are only cloned and their
						// files copied.
						WTBBild bild = new WTBBild(row, wtb, taldeno, false);
						exportwtb.cloneBild(bild);
						if (bild.Datei.Length > 0)
							TALDENODateiFunction.Copy(wtb.Bildpfad + "\\" + bild.Datei, exportwtb.Bildpfad + "\\" + bild.Datei, true);
					}
					progressBar.PerformStep();
					Refresh();
				}
				labelInfo.Text = "Packe " + exportfile + " ...";
				Refresh();
				exportwtb.syncTALDENOData(autids, taldeno);
				// The databases are closed before packing, so the folder is compressed with its
				// database files closed; on success these close calls run a second time in the
				// finally block.
				exportwtb.closeBilderDB();
				exportwtb.closeLocalBSWDB();
				TALDENODateiFunction.compressFolder(exportdir, exportfile);
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				if (exportwtb != null)
				{
					exportwtb.closeBilderDB();
					exportwtb.closeLocalBSWDB();
				}
				GC.Collect();
				if (Directory.Exists(exportdir)) Directory.Delete(exportdir, true);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			panel1 = new System.Windows.Forms.Panel();
			labelInfo = new System.Windows.Forms.Label();
			progressBar = new System.Windows.Forms.ProgressBar();
			panel1.SuspendLayout();
			SuspendLayout();
			panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			panel1.Controls.Add(progressBar);
			panel1.Controls.Add(labelInfo);
			panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			panel1.Location = new System.Drawing.Point(8, 7);
			panel1.Name = "panel1";
			panel1.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
			panel1.Size = new System.Drawing.Size(464, 84);
			panel1.TabIndex = 0;
			labelInfo.Dock = System.Windows.Forms.DockStyle.Top;
			labelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelInfo.Location = new System.Drawing.Point(8, 7);
			labelInfo.Name = "labelInfo";
			labelInfo.Size = new System.Drawing.Size(448, 30);
			labelInfo.TabIndex = 0;
			labelInfo.Text = "Einsendungen werden exportiert ...";
			progressBar.Dock = System.Windows.Forms.DockStyle.Top;
			progressBar.Location = new System.Drawing.Point(8, 37);
			progressBar.Minimum = 0;
			progressBar.Name = "progressBar";
			progressBar.Size = new System.Drawing.Size(448, 30);
			progressBar.Step = 1;
			progressBar.TabIndex = 1;
			AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.Gainsboro;
			ClientSize = new System.Drawing.Size(480, 98);
			base.Controls.Add(panel1);
			base.ControlBox = false;
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.Name = "WTBExportBar";
			base.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Einsendungen exportieren";
			base.Shown += new System.EventHandler(WTBExportBar_Shown);
			panel1.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
