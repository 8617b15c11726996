/*
 * Shows one competition picture in a resizable window, scaled by the PictureBox Zoom mode to fit
 * while keeping its aspect ratio, or a centred text when there is no file. The image is released
 * when the window closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DrataTro.forms
{
	/// <summary>
	/// Zeigt die Bilddatei eines Wettbewerbsbildes fensterfüllend und seitenrichtig skaliert an.
	/// </summary>
	public class Bildanzeige : Form
	{
		private IContainer components;

		private PictureBox pictureBox;

		private Label labelInfo;

		private WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);

		/// <summary>
		/// Die Datei wird über einen Speicherstrom gelesen, damit sie nicht gesperrt bleibt
		/// (die Eingabe kopiert, benennt und löscht Bilddateien, während das Fenster offen ist).
		/// Fehlt die Datei, zeigt das Fenster statt des Bildes einen Hinweis.
		/// </summary>
		public Bildanzeige(WTBBild bild)
		{
			try
			{
				InitializeComponent();
				Text = bild.Bildnummer + " " + bild.Titel;
				string datei = bild.FullDateiname;
				if (bild.Datei.Length > 0 && File.Exists(datei))
				{
					// The MemoryStream is left open because an Image created with Image.FromStream
					// needs its stream for as long as the image lives.
					MemoryStream ms = new MemoryStream(File.ReadAllBytes(datei));
					pictureBox.Image = Image.FromStream(ms);
					labelInfo.Visible = false;
				}
				else
				{
					// Both controls fill the whole window, so hiding one leaves only the other
					// visible.
					pictureBox.Visible = false;
					if (bild.Datei.Length > 0)
						labelInfo.Text = "Die Bilddatei " + bild.Datei + " ist nicht vorhanden.";
					else
						labelInfo.Text = "Zu diesem Eintrag gibt es keine Bilddatei.";
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		private void Bildanzeige_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				if (pictureBox.Image != null)
				{
					// Clearing the property after disposing keeps the PictureBox from painting an
					// image that has already been disposed.
					pictureBox.Image.Dispose();
					pictureBox.Image = null;
				}
			}
			catch (Exception ex)
			{
				ERR.Invoke("Fehler beim Schließen der Bildanzeige", ex, true);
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
			pictureBox = new System.Windows.Forms.PictureBox();
			labelInfo = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)pictureBox).BeginInit();
			SuspendLayout();
			// 
			// pictureBox
			// 
			pictureBox.BackColor = System.Drawing.Color.Black;
			pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			pictureBox.Location = new System.Drawing.Point(0, 0);
			pictureBox.Name = "pictureBox";
			pictureBox.Size = new System.Drawing.Size(800, 600);
			pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			pictureBox.TabIndex = 0;
			pictureBox.TabStop = false;
			// 
			// labelInfo
			// 
			labelInfo.BackColor = System.Drawing.Color.WhiteSmoke;
			labelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			labelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelInfo.Location = new System.Drawing.Point(0, 0);
			labelInfo.Name = "labelInfo";
			labelInfo.Size = new System.Drawing.Size(800, 600);
			labelInfo.TabIndex = 1;
			labelInfo.Text = "Text";
			labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Bildanzeige
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.Black;
			ClientSize = new System.Drawing.Size(800, 600);
			base.Controls.Add(pictureBox);
			base.Controls.Add(labelInfo);
			base.Name = "Bildanzeige";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Bildanzeige";
			base.FormClosed += new System.Windows.Forms.FormClosedEventHandler(Bildanzeige_FormClosed);
			((System.ComponentModel.ISupportInitialize)pictureBox).EndInit();
			ResumeLayout(false);
		}
	}
}
