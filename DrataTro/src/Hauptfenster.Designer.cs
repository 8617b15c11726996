namespace DrataTro
{
	partial class Hauptfenster
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		private void InitializeComponent()
		{
			this.panelStart = new System.Windows.Forms.Panel();
			this.labelWtb = new System.Windows.Forms.Label();
			this.btnNeu = new System.Windows.Forms.Button();
			this.btnOeffnen = new System.Windows.Forms.Button();
			this.btnEingabe = new System.Windows.Forms.Button();
			this.btnListe = new System.Windows.Forms.Button();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnImport = new System.Windows.Forms.Button();
			this.btnBeenden = new System.Windows.Forms.Button();
			this.panelMaske = new System.Windows.Forms.Panel();
			this.panelStart.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelStart
			// 
			this.panelStart.BackColor = System.Drawing.Color.White;
			this.panelStart.Controls.Add(this.btnNeu);
			this.panelStart.Controls.Add(this.btnOeffnen);
			this.panelStart.Controls.Add(this.btnEingabe);
			this.panelStart.Controls.Add(this.btnListe);
			this.panelStart.Controls.Add(this.btnExport);
			this.panelStart.Controls.Add(this.btnImport);
			this.panelStart.Controls.Add(this.btnBeenden);
			this.panelStart.Controls.Add(this.labelWtb);
			this.panelStart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelStart.Location = new System.Drawing.Point(0, 0);
			this.panelStart.Name = "panelStart";
			this.panelStart.Size = new System.Drawing.Size(1000, 700);
			this.panelStart.TabIndex = 0;
			// 
			// labelWtb
			// 
			this.labelWtb.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelWtb.Location = new System.Drawing.Point(36, 30);
			this.labelWtb.Name = "labelWtb";
			this.labelWtb.Size = new System.Drawing.Size(900, 40);
			this.labelWtb.TabIndex = 0;
			this.labelWtb.Text = "Kein Wettbewerb geladen";
			// 
			// btnNeu
			// 
			this.btnNeu.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnNeu.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnNeu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnNeu.Location = new System.Drawing.Point(40, 90);
			this.btnNeu.Name = "btnNeu";
			this.btnNeu.Size = new System.Drawing.Size(280, 40);
			this.btnNeu.TabIndex = 1;
			this.btnNeu.Text = "Neuer Wettbewerb ...";
			this.btnNeu.UseVisualStyleBackColor = false;
			this.btnNeu.Click += new System.EventHandler(this.btnNeu_Click);
			// 
			// btnOeffnen
			// 
			this.btnOeffnen.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnOeffnen.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnOeffnen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOeffnen.Location = new System.Drawing.Point(40, 140);
			this.btnOeffnen.Name = "btnOeffnen";
			this.btnOeffnen.Size = new System.Drawing.Size(280, 40);
			this.btnOeffnen.TabIndex = 2;
			this.btnOeffnen.Text = "Wettbewerb öffnen ...";
			this.btnOeffnen.UseVisualStyleBackColor = false;
			this.btnOeffnen.Click += new System.EventHandler(this.btnOeffnen_Click);
			// 
			// btnEingabe
			// 
			this.btnEingabe.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnEingabe.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnEingabe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnEingabe.Location = new System.Drawing.Point(40, 190);
			this.btnEingabe.Name = "btnEingabe";
			this.btnEingabe.Size = new System.Drawing.Size(280, 40);
			this.btnEingabe.TabIndex = 3;
			this.btnEingabe.Text = "Einsendungen eingeben";
			this.btnEingabe.UseVisualStyleBackColor = false;
			this.btnEingabe.Click += new System.EventHandler(this.btnEingabe_Click);
			// 
			// btnListe
			// 
			this.btnListe.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnListe.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnListe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnListe.Location = new System.Drawing.Point(40, 240);
			this.btnListe.Name = "btnListe";
			this.btnListe.Size = new System.Drawing.Size(280, 40);
			this.btnListe.TabIndex = 4;
			this.btnListe.Text = "Einsendeliste";
			this.btnListe.UseVisualStyleBackColor = false;
			this.btnListe.Click += new System.EventHandler(this.btnListe_Click);
			// 
			// btnExport
			// 
			this.btnExport.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnExport.Location = new System.Drawing.Point(40, 290);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(280, 40);
			this.btnExport.TabIndex = 5;
			this.btnExport.Text = "Einsendungen exportieren ...";
			this.btnExport.UseVisualStyleBackColor = false;
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnImport
			// 
			this.btnImport.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnImport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnImport.Location = new System.Drawing.Point(40, 340);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(280, 40);
			this.btnImport.TabIndex = 6;
			this.btnImport.Text = "TALDENO-Daten importieren ...";
			this.btnImport.UseVisualStyleBackColor = false;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// btnBeenden
			// 
			this.btnBeenden.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnBeenden.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnBeenden.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBeenden.Location = new System.Drawing.Point(40, 390);
			this.btnBeenden.Name = "btnBeenden";
			this.btnBeenden.Size = new System.Drawing.Size(280, 40);
			this.btnBeenden.TabIndex = 7;
			this.btnBeenden.Text = "Beenden";
			this.btnBeenden.UseVisualStyleBackColor = false;
			this.btnBeenden.Click += new System.EventHandler(this.btnBeenden_Click);
			// 
			// panelMaske
			// 
			this.panelMaske.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMaske.Location = new System.Drawing.Point(0, 0);
			this.panelMaske.Name = "panelMaske";
			this.panelMaske.Size = new System.Drawing.Size(1000, 700);
			this.panelMaske.TabIndex = 1;
			this.panelMaske.Visible = false;
			// 
			// Hauptfenster
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1000, 700);
			this.Controls.Add(this.panelMaske);
			this.Controls.Add(this.panelStart);
			this.Name = "Hauptfenster";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DrataTro - Fotowettbewerb";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Hauptfenster_FormClosing);
			this.Shown += new System.EventHandler(this.Hauptfenster_Shown);
			this.panelStart.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel panelStart;
		private System.Windows.Forms.Label labelWtb;
		private System.Windows.Forms.Panel panelMaske;
		private System.Windows.Forms.Button btnNeu;
		private System.Windows.Forms.Button btnOeffnen;
		private System.Windows.Forms.Button btnEingabe;
		private System.Windows.Forms.Button btnListe;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.Button btnImport;
		private System.Windows.Forms.Button btnBeenden;
	}
}
