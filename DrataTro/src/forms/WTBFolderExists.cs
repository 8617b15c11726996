/*
 * Dialog for a folder that already exists. It shows the given text, and its buttons close it with
 * Yes (new folder), No (use the existing folder) or Cancel. It opens at a stored position and
 * writes every move back to that setting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrataTro.Properties;

namespace DrataTro.forms
{
	public class WTBFolderExists : Form
	{
		private IContainer components;

		private Panel panel2;

		private Label labelInfo;

		private Button btnCancel;

		private Panel panel1;

		private Button btnUeberschreiben;

		private Button btnNeu;

		public WTBFolderExists(string text)
		{
			InitializeComponent();
			StartPosition = FormStartPosition.Manual;
			Location = Settings.Default.NewWindowPosition1;
			labelInfo.Text = text;
		}

		private void WTBFolderExists_LocationChanged(object sender, EventArgs e)
		{
			Settings.Default.NewWindowPosition1 = new Point(Location.X, Location.Y);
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
			panel2 = new System.Windows.Forms.Panel();
			labelInfo = new System.Windows.Forms.Label();
			btnCancel = new System.Windows.Forms.Button();
			panel1 = new System.Windows.Forms.Panel();
			btnNeu = new System.Windows.Forms.Button();
			btnUeberschreiben = new System.Windows.Forms.Button();
			panel2.SuspendLayout();
			panel1.SuspendLayout();
			SuspendLayout();
			panel2.AutoSize = true;
			panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			panel2.BackColor = System.Drawing.Color.WhiteSmoke;
			panel2.Controls.Add(labelInfo);
			panel2.Dock = System.Windows.Forms.DockStyle.Top;
			panel2.Location = new System.Drawing.Point(8, 7);
			panel2.Margin = new System.Windows.Forms.Padding(4);
			panel2.Name = "panel2";
			panel2.Padding = new System.Windows.Forms.Padding(4, 7, 4, 11);
			panel2.Size = new System.Drawing.Size(759, 38);
			panel2.TabIndex = 8;
			labelInfo.AutoSize = true;
			labelInfo.Dock = System.Windows.Forms.DockStyle.Top;
			labelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelInfo.Location = new System.Drawing.Point(4, 7);
			labelInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			labelInfo.Name = "labelInfo";
			labelInfo.Size = new System.Drawing.Size(41, 20);
			labelInfo.TabIndex = 0;
			labelInfo.Text = "Text";
			btnCancel.BackColor = System.Drawing.Color.WhiteSmoke;
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnCancel.Location = new System.Drawing.Point(515, 11);
			btnCancel.Margin = new System.Windows.Forms.Padding(4);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(240, 54);
			btnCancel.TabIndex = 9;
			btnCancel.Text = "Abbrechen";
			btnCancel.UseVisualStyleBackColor = false;
			panel1.AutoSize = true;
			panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			panel1.Controls.Add(btnNeu);
			panel1.Controls.Add(btnUeberschreiben);
			panel1.Controls.Add(btnCancel);
			panel1.Dock = System.Windows.Forms.DockStyle.Top;
			panel1.Location = new System.Drawing.Point(8, 45);
			panel1.Margin = new System.Windows.Forms.Padding(4);
			panel1.Name = "panel1";
			panel1.Padding = new System.Windows.Forms.Padding(4, 7, 4, 4);
			panel1.Size = new System.Drawing.Size(759, 73);
			panel1.TabIndex = 9;
			btnNeu.BackColor = System.Drawing.Color.WhiteSmoke;
			btnNeu.DialogResult = System.Windows.Forms.DialogResult.Yes;
			btnNeu.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			btnNeu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnNeu.Location = new System.Drawing.Point(0, 11);
			btnNeu.Margin = new System.Windows.Forms.Padding(4);
			btnNeu.Name = "btnNeu";
			btnNeu.Size = new System.Drawing.Size(240, 54);
			btnNeu.TabIndex = 11;
			btnNeu.Text = "Neuen Ordner anlegen ...";
			btnNeu.UseVisualStyleBackColor = false;
			btnUeberschreiben.BackColor = System.Drawing.Color.WhiteSmoke;
			btnUeberschreiben.DialogResult = System.Windows.Forms.DialogResult.No;
			btnUeberschreiben.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			btnUeberschreiben.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnUeberschreiben.Location = new System.Drawing.Point(257, 11);
			btnUeberschreiben.Margin = new System.Windows.Forms.Padding(4);
			btnUeberschreiben.Name = "btnUeberschreiben";
			btnUeberschreiben.Size = new System.Drawing.Size(240, 54);
			btnUeberschreiben.TabIndex = 10;
			btnUeberschreiben.Text = "Ordner verwenden";
			btnUeberschreiben.UseVisualStyleBackColor = false;
			AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			AutoSize = true;
			BackColor = System.Drawing.Color.Gainsboro;
			ClientSize = new System.Drawing.Size(775, 128);
			base.Controls.Add(panel1);
			base.Controls.Add(panel2);
			base.Margin = new System.Windows.Forms.Padding(4);
			base.Name = "WTBFolderExists";
			base.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
			Text = "Ordner ist bereits vorhanden";
			base.LocationChanged += new System.EventHandler(WTBFolderExists_LocationChanged);
			panel2.ResumeLayout(false);
			panel2.PerformLayout();
			panel1.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
