/*
 * A dialog that asks for a folder path. The constructor fills the label, the window title and the
 * text box with a suggested path; the user then types a path or picks one with a folder browser.
 * OK copies the text box into SelectedPfad. Cancel, or any other way of closing, leaves it empty,
 * because the FormClosed handler clears it unless okclick was set. Moving the window writes its
 * position to the application settings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EvvaTor;

namespace DrataTro
{
	public class FormPfadauswahl : System.Windows.Forms.Form
    {
        /// <summary>
        /// The dialog's result, read after the form closes: the text-box path after OK, an empty
        /// string otherwise.
        /// </summary>
        public string SelectedPfad;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBox;
        
        private System.Windows.Forms.Button wtbAuswahl;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private Panel panel1;
        private Panel panel2;
        private Label labelPfad;

        private string titeltext;
        /// <summary>
        /// Set only by the OK button; FormClosed uses it to tell an OK close from every other
        /// close.
        /// </summary>
        private bool okclick;

        
        public FormPfadauswahl(string vorschlag, string infotext, string titeltext)
        {
            this.SelectedPfad = vorschlag;
            this.InitializeComponent();
            this.labelPfad.Text = infotext;
            this.textBox.Text = this.SelectedPfad;
            this.titeltext = titeltext;
            this.Text = titeltext;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPfadauswahl));
            this.textBox = new System.Windows.Forms.TextBox();
            this.wtbAuswahl = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelPfad = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox.Location = new System.Drawing.Point(6, 32);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(512, 26);
            this.textBox.TabIndex = 1;
            // 
            // wtbAuswahl
            // 
            this.wtbAuswahl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.wtbAuswahl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.wtbAuswahl.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.wtbAuswahl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wtbAuswahl.Location = new System.Drawing.Point(544, 25);
            this.wtbAuswahl.Name = "wtbAuswahl";
            this.wtbAuswahl.Size = new System.Drawing.Size(107, 29);
            this.wtbAuswahl.TabIndex = 2;
            this.wtbAuswahl.Text = "durchsuchen ...";
            this.wtbAuswahl.UseVisualStyleBackColor = false;
            this.wtbAuswahl.Click += new System.EventHandler(this.wtbAuswahl_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOk.Location = new System.Drawing.Point(544, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(107, 36);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "Weiter";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Location = new System.Drawing.Point(411, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(107, 36);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Abbruch";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gainsboro;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(6, 74);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(654, 47);
            this.panel1.TabIndex = 7;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Controls.Add(this.wtbAuswahl);
            this.panel2.Controls.Add(this.labelPfad);
            this.panel2.Controls.Add(this.textBox);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(6, 6);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(6, 6, 6, 9);
            this.panel2.Size = new System.Drawing.Size(654, 68);
            this.panel2.TabIndex = 8;
            // 
            // labelPfad
            // 
            this.labelPfad.AutoSize = true;
            this.labelPfad.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelPfad.Location = new System.Drawing.Point(6, 6);
            this.labelPfad.Name = "labelPfad";
            this.labelPfad.Padding = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.labelPfad.Size = new System.Drawing.Size(56, 26);
            this.labelPfad.TabIndex = 7;
            this.labelPfad.Text = "label1";
            // 
            // FormPfadauswahl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(666, 124);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormPfadauswahl";
            this.Padding = new System.Windows.Forms.Padding(6, 6, 6, 3);
            this.Text = "Speicherort auswählen";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPfadauswahl_FormClosed);
            this.LocationChanged += new System.EventHandler(this.FormPfadauswahl_LocationChanged);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
     
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            SelectedPfad = "";
            Close();
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            this.SelectedPfad = this.textBox.Text;
            okclick = true;
            Close();
        }

        private void wtbAuswahl_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog fb = new FolderBrowserDialog();
            // The browser starts in the user's documents folder, not in the path already typed.
            fb.SelectedPath= Environment.GetFolderPath(Environment.SpecialFolder.Personal);
	        fb.Description="Ordner für den Wettberwerb auswählen ...";
	        fb.ShowNewFolderButton=true;
	        if (fb.ShowDialog()==DialogResult.OK)
	        {
		        this.textBox.Text=fb.SelectedPath;
                // This value is kept only if the dialog is later closed with OK.
                this.SelectedPfad = this.textBox.Text;
	        }
            fb.Dispose();
        }

        private void FormPfadauswahl_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!okclick)
                this.SelectedPfad = "";
        }

        private void FormPfadauswahl_LocationChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.NewWindowPosition1 = new Point(this.Location.X, this.Location.Y);
        }
    }
}
