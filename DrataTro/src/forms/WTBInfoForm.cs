/*
 * Shows the text from WTBInfo.Infotext in a read-only, fixed-width text box with a close button in
 * a panel below it. The constructor must call InitializeComponent before it sets the title and
 * text, because the controls exist only after that call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DrataTro.forms
{
	/// <summary>
	/// Zeigt Ausschreibung und Anzahl der Einsendungen eines Wettbewerbs als Text.
	/// </summary>
	public class WTBInfoForm : Form
	{
		private IContainer components;

		private TextBox textInfo;

		private Panel panel1;

		private Button btnSchliessen;

		/// <summary>
		/// Wraps WTBDelegates.WriteToErrorLog so the close handler can report an exception together
		/// with its message.
		/// </summary>
		private WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);

		public WTBInfoForm(WTBInfo info)
		{
			try
			{
				InitializeComponent();
				Text = "Wettbewerbsinfo: " + info.Wettbewerb.KurzTitel;
				textInfo.Text = info.Infotext;
				// Select(0, 0) leaves the caret at the start of the text with nothing highlighted.
				textInfo.Select(0, 0);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		private void btnSchliessen_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				ERR.Invoke("Fehler beim Schließen der Wettbewerbsinfo", ex, true);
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
			textInfo = new System.Windows.Forms.TextBox();
			panel1 = new System.Windows.Forms.Panel();
			btnSchliessen = new System.Windows.Forms.Button();
			panel1.SuspendLayout();
			SuspendLayout();
			// 
			// textInfo
			// 
			textInfo.BackColor = System.Drawing.Color.WhiteSmoke;
			textInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			textInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			textInfo.Font = new System.Drawing.Font("Courier New", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			textInfo.Location = new System.Drawing.Point(8, 7);
			textInfo.Multiline = true;
			textInfo.Name = "textInfo";
			textInfo.ReadOnly = true;
			textInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			textInfo.Size = new System.Drawing.Size(484, 486);
			textInfo.TabIndex = 1;
			textInfo.TabStop = false;
			// 
			// panel1
			// 
			panel1.BackColor = System.Drawing.Color.Gainsboro;
			panel1.Controls.Add(btnSchliessen);
			panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			panel1.Location = new System.Drawing.Point(8, 493);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(484, 47);
			panel1.TabIndex = 2;
			// 
			// btnSchliessen
			// 
			btnSchliessen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			btnSchliessen.BackColor = System.Drawing.Color.WhiteSmoke;
			btnSchliessen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnSchliessen.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			btnSchliessen.Location = new System.Drawing.Point(377, 8);
			btnSchliessen.Name = "btnSchliessen";
			btnSchliessen.Size = new System.Drawing.Size(107, 36);
			btnSchliessen.TabIndex = 0;
			btnSchliessen.Text = "Schließen";
			btnSchliessen.UseVisualStyleBackColor = false;
			btnSchliessen.Click += new System.EventHandler(btnSchliessen_Click);
			// 
			// WTBInfoForm
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.WhiteSmoke;
			base.CancelButton = btnSchliessen;
			ClientSize = new System.Drawing.Size(520, 640);
			base.Controls.Add(textInfo);
			base.Controls.Add(panel1);
			base.Name = "WTBInfoForm";
			base.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Wettbewerbsinfo";
			panel1.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
