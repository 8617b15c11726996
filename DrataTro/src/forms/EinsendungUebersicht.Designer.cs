namespace DrataTro.forms
{
    partial class EinsendungUebersicht
    {
        private System.ComponentModel.IContainer components = null;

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
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnAutoren = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkOhneJugend = new System.Windows.Forms.CheckBox();
            this.checkNurJugend = new System.Windows.Forms.CheckBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnShow = new System.Windows.Forms.Button();
            this.flowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnExit = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelHead = new System.Windows.Forms.Panel();
            this.comboGruppe = new System.Windows.Forms.ComboBox();
            this.comboBezirk = new System.Windows.Forms.ComboBox();
            this.comboGrpnr = new System.Windows.Forms.ComboBox();
            this.comboLand = new System.Windows.Forms.ComboBox();
            this.comboBeznr = new System.Windows.Forms.ComboBox();
            this.labelHead = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelHead.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.LightGray;
            this.panel2.Controls.Add(this.btnExit);
            this.panel2.Controls.Add(this.panelButtons);
            this.panel2.Controls.Add(this.flowPanel);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(835, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(157, 673);
            this.panel2.TabIndex = 3;
            // 
            // panelButtons
            // 
            this.panelButtons.AutoSize = true;
            this.panelButtons.BackColor = System.Drawing.Color.LightGray;
            this.panelButtons.Controls.Add(this.panel5);
            this.panelButtons.Controls.Add(this.btnAutoren);
            this.panelButtons.Controls.Add(this.groupBox1);
            this.panelButtons.Controls.Add(this.btnPrint);
            this.panelButtons.Controls.Add(this.btnPreview);
            this.panelButtons.Controls.Add(this.btnShow);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Location = new System.Drawing.Point(0, 94);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(4);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(157, 348);
            this.panelButtons.TabIndex = 21;
            // 
            // btnAutoren
            // 
            this.btnAutoren.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAutoren.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAutoren.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAutoren.Location = new System.Drawing.Point(7, 154);
            this.btnAutoren.Margin = new System.Windows.Forms.Padding(4);
            this.btnAutoren.Name = "btnAutoren";
            this.btnAutoren.Size = new System.Drawing.Size(143, 45);
            this.btnAutoren.TabIndex = 19;
            this.btnAutoren.Text = "Autoren anzeigen";
            this.btnAutoren.UseVisualStyleBackColor = false;
            this.btnAutoren.Click += new System.EventHandler(this.btnAutoren_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkOhneJugend);
            this.groupBox1.Controls.Add(this.checkNurJugend);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(8, 11);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 7, 4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(143, 82);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Jugend";
            // 
            // checkOhneJugend
            // 
            this.checkOhneJugend.AutoSize = true;
            this.checkOhneJugend.BackColor = System.Drawing.Color.Transparent;
            this.checkOhneJugend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkOhneJugend.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkOhneJugend.Location = new System.Drawing.Point(8, 52);
            this.checkOhneJugend.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkOhneJugend.Name = "checkOhneJugend";
            this.checkOhneJugend.Size = new System.Drawing.Size(104, 20);
            this.checkOhneJugend.TabIndex = 19;
            this.checkOhneJugend.Text = "Ohne Jugend";
            this.checkOhneJugend.UseVisualStyleBackColor = false;
            this.checkOhneJugend.CheckedChanged += new System.EventHandler(this.checkOhneJugend_CheckedChanged);
            // 
            // checkNurJugend
            // 
            this.checkNurJugend.AutoSize = true;
            this.checkNurJugend.BackColor = System.Drawing.Color.Transparent;
            this.checkNurJugend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkNurJugend.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkNurJugend.Location = new System.Drawing.Point(8, 25);
            this.checkNurJugend.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkNurJugend.Name = "checkNurJugend";
            this.checkNurJugend.Size = new System.Drawing.Size(93, 20);
            this.checkNurJugend.TabIndex = 18;
            this.checkNurJugend.Text = "Nur Jugend";
            this.checkNurJugend.UseVisualStyleBackColor = false;
            this.checkNurJugend.CheckedChanged += new System.EventHandler(this.checkNurJugend_CheckedChanged);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.Location = new System.Drawing.Point(7, 299);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(4);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(143, 45);
            this.btnPrint.TabIndex = 5;
            this.btnPrint.Text = "Drucken ...";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPreview.Location = new System.Drawing.Point(8, 246);
            this.btnPreview.Margin = new System.Windows.Forms.Padding(4);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(143, 45);
            this.btnPreview.TabIndex = 15;
            this.btnPreview.Text = "Druckvorschau";
            this.btnPreview.UseVisualStyleBackColor = false;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnShow
            // 
            this.btnShow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShow.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShow.Location = new System.Drawing.Point(8, 101);
            this.btnShow.Margin = new System.Windows.Forms.Padding(4);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(143, 45);
            this.btnShow.TabIndex = 3;
            this.btnShow.Text = "Werke Anzeigen";
            this.btnShow.UseVisualStyleBackColor = false;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // flowPanel
            // 
            this.flowPanel.AutoSize = true;
            this.flowPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowPanel.BackColor = System.Drawing.Color.LightGray;
            this.flowPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowPanel.Location = new System.Drawing.Point(0, 94);
            this.flowPanel.Margin = new System.Windows.Forms.Padding(4);
            this.flowPanel.Name = "flowPanel";
            this.flowPanel.Size = new System.Drawing.Size(157, 0);
            this.flowPanel.TabIndex = 16;
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.Location = new System.Drawing.Point(10, 620);
            this.btnExit.Margin = new System.Windows.Forms.Padding(4);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(143, 49);
            this.btnExit.TabIndex = 9;
            this.btnExit.Text = "Zurück";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DarkGray;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 70);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(157, 24);
            this.panel1.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(46, 4);
            this.label1.Margin = new System.Windows.Forms.Padding(4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Auswahl";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Gainsboro;
            this.pictureBox1.BackgroundImage = global::DrataTro.Properties.Resources.TALDENO_Logo_bgweiss;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(157, 70);
            this.pictureBox1.TabIndex = 20;
            this.pictureBox1.TabStop = false;
            // 
            // panelHead
            // 
            this.panelHead.BackColor = System.Drawing.Color.Gainsboro;
            this.panelHead.Controls.Add(this.comboGruppe);
            this.panelHead.Controls.Add(this.comboBezirk);
            this.panelHead.Controls.Add(this.comboGrpnr);
            this.panelHead.Controls.Add(this.comboLand);
            this.panelHead.Controls.Add(this.comboBeznr);
            this.panelHead.Controls.Add(this.labelHead);
            this.panelHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHead.Location = new System.Drawing.Point(0, 0);
            this.panelHead.Margin = new System.Windows.Forms.Padding(4);
            this.panelHead.Name = "panelHead";
            this.panelHead.Size = new System.Drawing.Size(835, 70);
            this.panelHead.TabIndex = 4;
            // 
            // comboGruppe
            // 
            this.comboGruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboGruppe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboGruppe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboGruppe.FormattingEnabled = true;
            this.comboGruppe.Location = new System.Drawing.Point(443, 34);
            this.comboGruppe.Margin = new System.Windows.Forms.Padding(0, 4, 1, 4);
            this.comboGruppe.Name = "comboGruppe";
            this.comboGruppe.Size = new System.Drawing.Size(251, 24);
            this.comboGruppe.Sorted = true;
            this.comboGruppe.TabIndex = 18;
            this.comboGruppe.SelectedIndexChanged += new System.EventHandler(this.comboGruppe_SelectedIndexChanged);
            // 
            // comboBezirk
            // 
            this.comboBezirk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBezirk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBezirk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBezirk.FormattingEnabled = true;
            this.comboBezirk.Location = new System.Drawing.Point(126, 34);
            this.comboBezirk.Margin = new System.Windows.Forms.Padding(0, 4, 1, 4);
            this.comboBezirk.Name = "comboBezirk";
            this.comboBezirk.Size = new System.Drawing.Size(251, 24);
            this.comboBezirk.Sorted = true;
            this.comboBezirk.TabIndex = 16;
            this.comboBezirk.SelectedIndexChanged += new System.EventHandler(this.comboBezirk_SelectedIndexChanged);
            // 
            // comboGrpnr
            // 
            this.comboGrpnr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboGrpnr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboGrpnr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboGrpnr.FormattingEnabled = true;
            this.comboGrpnr.Location = new System.Drawing.Point(388, 34);
            this.comboGrpnr.Margin = new System.Windows.Forms.Padding(8, 4, 0, 4);
            this.comboGrpnr.Name = "comboGrpnr";
            this.comboGrpnr.Size = new System.Drawing.Size(55, 24);
            this.comboGrpnr.Sorted = true;
            this.comboGrpnr.TabIndex = 17;
            this.comboGrpnr.SelectedIndexChanged += new System.EventHandler(this.comboGrpnr_SelectedIndexChanged);
            // 
            // comboLand
            // 
            this.comboLand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLand.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboLand.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboLand.FormattingEnabled = true;
            this.comboLand.Location = new System.Drawing.Point(4, 34);
            this.comboLand.Margin = new System.Windows.Forms.Padding(0, 4, 4, 4);
            this.comboLand.Name = "comboLand";
            this.comboLand.Size = new System.Drawing.Size(55, 24);
            this.comboLand.Sorted = true;
            this.comboLand.TabIndex = 14;
            this.comboLand.SelectedIndexChanged += new System.EventHandler(this.comboLand_SelectedIndexChanged);
            // 
            // comboBeznr
            // 
            this.comboBeznr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBeznr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBeznr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBeznr.FormattingEnabled = true;
            this.comboBeznr.Location = new System.Drawing.Point(71, 34);
            this.comboBeznr.Margin = new System.Windows.Forms.Padding(8, 4, 0, 4);
            this.comboBeznr.Name = "comboBeznr";
            this.comboBeznr.Size = new System.Drawing.Size(55, 24);
            this.comboBeznr.Sorted = true;
            this.comboBeznr.TabIndex = 15;
            this.comboBeznr.SelectedIndexChanged += new System.EventHandler(this.comboBeznr_SelectedIndexChanged);
            // 
            // labelHead
            // 
            this.labelHead.AutoSize = true;
            this.labelHead.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHead.Location = new System.Drawing.Point(4, 11);
            this.labelHead.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelHead.Name = "labelHead";
            this.labelHead.Size = new System.Drawing.Size(81, 16);
            this.labelHead.TabIndex = 21;
            this.labelHead.Text = "labelHead";
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.Gainsboro;
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 589);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(1);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(835, 84);
            this.panelBottom.TabIndex = 5;
            // 
            // panelGrid
            // 
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Location = new System.Drawing.Point(0, 70);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new System.Drawing.Size(835, 519);
            this.panelGrid.TabIndex = 6;
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.BackColor = System.Drawing.Color.DarkGray;
            this.panel5.Controls.Add(this.label6);
            this.panel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panel5.Location = new System.Drawing.Point(0, 215);
            this.panel5.Margin = new System.Windows.Forms.Padding(0, 12, 0, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(157, 24);
            this.panel5.TabIndex = 20;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label6.Location = new System.Drawing.Point(27, 4);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(102, 16);
            this.label6.TabIndex = 11;
            this.label6.Text = "Einsendeliste";
            // 
            // EinsendungUebersicht
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(992, 673);
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelHead);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "EinsendungUebersicht";
            this.Text = "Einsendeliste";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelHead.ResumeLayout(false);
            this.panelHead.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Panel panelHead;
        private System.Windows.Forms.FlowLayoutPanel panelBottom;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowPanel;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.ComboBox comboGruppe;
        private System.Windows.Forms.ComboBox comboGrpnr;
        private System.Windows.Forms.ComboBox comboBezirk;
        private System.Windows.Forms.ComboBox comboBeznr;
        private System.Windows.Forms.ComboBox comboLand;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelHead;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.CheckBox checkNurJugend;
        private System.Windows.Forms.CheckBox checkOhneJugend;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnAutoren;
        private System.Windows.Forms.Panel panelGrid;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label6;
    }
}
