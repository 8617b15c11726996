/*
 * Dialog that lists the authors of the competition's local TALDENO set as checkboxes, for either
 * export or import. The direction sets the title and which of the two action buttons is visible.
 * Both buttons map each checked line back to its author through a key rebuilt from the line text.
 * Export asks for a .wtz file and passes the checked author IDs to WTBExportBar. Import stores the
 * checked authors in SelectedAutoren and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using EvvaTor;
using DrataTro;


namespace DrataTro.forms
{
	public class WTBIO : System.Windows.Forms.Form
	{

		public enum IODirection {import, export}

		private WTBIO.IODirection        io;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Keyed by TALDENONummer and kept sorted by it, which sets the display order. A duplicate
		/// number makes Add throw, which ends showBeteiligteAutoren before any line is listed.
		/// </summary>
		private SortedList<string,TALDENOAutor> beteiligteAutoren = new SortedList<string,TALDENOAutor>();
		private System.Windows.Forms.CheckedListBox checkedListBox;
		private System.Windows.Forms.Panel panelListe;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox checkAlle;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button btnImport;

		/// <summary>
		/// Stays null unless the import button was clicked.
		/// </summary>
		private List<TALDENOAutor> selectedAutors;
		private Wettbewerb wtb;
		private TALDENOData taldeno;
		private WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);

		public WTBIO(TALDENOData taldeno, Wettbewerb wtb, IODirection io)
		{
			this.taldeno = taldeno;
			this.wtb = wtb;
			this.io = io;
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
			if (io == IODirection.export)
			{
				this.Text = "Einsendungen exportieren";
			}
			else
			{
				this.Text = "Einsendungen importieren";
			}
			// Must follow InitializeComponent, because it fills checkedListBox.
			this.showBeteiligteAutoren();

			if (io == IODirection.export)
			{
				this.btnExport.Visible = true;
				this.btnImport.Visible = false;
			}
			else
			{
				this.btnExport.Visible = false;
				this.btnImport.Visible = true;
			}

		}
		public List<TALDENOAutor> SelectedAutoren
		{
			get { return this.selectedAutors; }
		}

		private void showBeteiligteAutoren()
		{
			try
			{
				foreach (TALDENOAutor aut in wtb.LocalTALDENO.Autoren.Values)
				{
					this.beteiligteAutoren.Add(aut.TALDENONummer,aut);
				}
				foreach (TALDENOAutor aut in beteiligteAutoren.Values)
				{
					// The click handlers rebuild the key from the first 12 characters of this text
					// with spaces removed. The lookup therefore succeeds only when that prefix,
					// stripped of spaces, equals TALDENONummer.
					checkedListBox.Items.Add(aut.TALDENONummerLesbar + "   " + aut.Name1 + " " + aut.Vorname);
				}
			}
			catch (Exception e)
			{
				ERR("Fehler bei Anzeige der Autoren",e,true);
			}
		}

		private void checkAlle_CheckedChanged(object sender, System.EventArgs e)
		{

			bool check = checkAlle.Checked;
			if (check)
			{
				// The label names the action the next click would perform.
				this.label1.Text = "Alle abwählen";
			}
			else
			{
				this.label1.Text = "Alle auswählen";
			}
			for(int i = 0; i < checkedListBox.Items.Count; i++)
			{
				checkedListBox.SetItemChecked(i,check);
			}
		}

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			try
			{
				SaveFileDialog fd = new SaveFileDialog();
				System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(wtb.Pfad);
				fd.DefaultExt = ".wtz";
				fd.InitialDirectory = di.Parent.FullName;
				fd.FileName = wtb.KurzTitel + ".wtz";
				fd.OverwritePrompt = true;
				fd.Title = "Ausgabedatei";
				if (fd.ShowDialog() == DialogResult.OK)
				{
					string exportfile = fd.FileName;
					// Appends the extension when it is missing, so "abc.zip" becomes
					// "abc.zip.wtz".
					if (!exportfile.EndsWith(".wtz")) exportfile += ".wtz";
					List<long> autids = new List<long>();
					for (int a = 0; a < checkedListBox.CheckedItems.Count; a++)
					{
						string sTALDENONr = checkedListBox.CheckedItems[a].ToString();
						sTALDENONr = sTALDENONr.Substring(0,12); // 11 plus 1 Leerzeichen
						sTALDENONr = sTALDENONr.Replace(" ","");
						TALDENOAutor aut = this.beteiligteAutoren[sTALDENONr];
						autids.Add(aut.ID);
					}

					// The export runs modally; this handler continues only after the progress
					// dialog closes.
					WTBExportBar wtbex = new WTBExportBar(exportfile,taldeno,wtb,autids);
					wtbex.ShowDialog();
					wtbex.Dispose();
				}
				fd.Dispose();
				GC.Collect();
			}
			catch (Exception ex)
			{
				ERR("Fehler beim Exportieren",ex,true);
			}
		}

		private void btnImport_Click(object sender, System.EventArgs e)
		{
			// A fresh list is made on each click, so repeated imports do not accumulate.
			this.selectedAutors = new List<TALDENOAutor>();
			try
			{
				for (int i = 0; i < checkedListBox.CheckedItems.Count; i++)
				{
					string sTALDENONr = checkedListBox.CheckedItems[i].ToString();
					sTALDENONr = sTALDENONr.Substring(0,12); // 11 plus 1 Leerzeichen
					sTALDENONr = sTALDENONr.Replace(" ","");
					selectedAutors.Add(this.beteiligteAutoren[sTALDENONr]);
				}
				// btnImport's DialogResult is OK, so a caller using ShowDialog sees OK and can
				// then read SelectedAutoren.
				this.Close();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.checkedListBox = new System.Windows.Forms.CheckedListBox();
            this.panelListe = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.checkAlle = new System.Windows.Forms.CheckBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panelListe.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkedListBox
            // 
            this.checkedListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.checkedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBox.FormattingEnabled = true;
            this.checkedListBox.Location = new System.Drawing.Point(4, 26);
            this.checkedListBox.Name = "checkedListBox";
            this.checkedListBox.Size = new System.Drawing.Size(633, 604);
            this.checkedListBox.TabIndex = 0;
            // 
            // panelListe
            // 
            this.panelListe.Controls.Add(this.checkedListBox);
            this.panelListe.Controls.Add(this.panel1);
            this.panelListe.Controls.Add(this.label1);
            this.panelListe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelListe.Location = new System.Drawing.Point(0, 0);
            this.panelListe.Name = "panelListe";
            this.panelListe.Padding = new System.Windows.Forms.Padding(4);
            this.panelListe.Size = new System.Drawing.Size(641, 694);
            this.panelListe.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnImport);
            this.panel1.Controls.Add(this.btnExit);
            this.panel1.Controls.Add(this.checkAlle);
            this.panel1.Controls.Add(this.btnExport);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(4, 630);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(633, 60);
            this.panel1.TabIndex = 1;
            // 
            // btnImport
            // 
            this.btnImport.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnImport.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnImport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnImport.Location = new System.Drawing.Point(319, 5);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(145, 50);
            this.btnImport.TabIndex = 2;
            this.btnImport.Text = "Markierte Autoren importieren";
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExit.Location = new System.Drawing.Point(480, 5);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(145, 50);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "Schließen";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // checkAlle
            // 
            this.checkAlle.AutoSize = true;
            this.checkAlle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkAlle.Location = new System.Drawing.Point(8, 20);
            this.checkAlle.Name = "checkAlle";
            this.checkAlle.Size = new System.Drawing.Size(114, 20);
            this.checkAlle.TabIndex = 0;
            this.checkAlle.Text = "Alle auswählen";
            this.checkAlle.UseVisualStyleBackColor = true;
            this.checkAlle.CheckedChanged += new System.EventHandler(this.checkAlle_CheckedChanged);
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExport.Location = new System.Drawing.Point(319, 5);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(145, 50);
            this.btnExport.TabIndex = 0;
            this.btnExport.Text = "Markierte Autoren exportieren";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Margin = new System.Windows.Forms.Padding(4);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 4);
            this.label1.Size = new System.Drawing.Size(144, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "Teilnehmende Autoren";
            // 
            // WTBIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(641, 694);
            this.Controls.Add(this.panelListe);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "WTBIO";
            this.Text = "WTBExport";
            this.panelListe.ResumeLayout(false);
            this.panelListe.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
