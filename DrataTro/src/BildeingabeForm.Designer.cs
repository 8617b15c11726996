namespace DrataTro
{
    partial class BildeingabeForm
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSave = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnDruck = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnOrdnerImport = new System.Windows.Forms.Button();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btnImport = new System.Windows.Forms.Button();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.btnInfo = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.btnPrintListe = new System.Windows.Forms.Button();
            this.btnPreviewListe = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.btnImportCancel = new System.Windows.Forms.Button();
            this.btnContImport = new System.Windows.Forms.Button();
            this.btnImportOk = new System.Windows.Forms.Button();
            this.btnIgnore = new System.Windows.Forms.Button();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.panelDecompress = new System.Windows.Forms.Panel();
            this.labelDecompress = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panelErrorMsg = new System.Windows.Forms.Panel();
            this.labelErrorMsg = new System.Windows.Forms.Label();
            this.labelImport = new System.Windows.Forms.Label();
            this.labelLand = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboLand = new System.Windows.Forms.ComboBox();
            this.comboBeznr = new System.Windows.Forms.ComboBox();
            this.comboBezirk = new System.Windows.Forms.ComboBox();
            this.comboGrpnr = new System.Windows.Forms.ComboBox();
            this.comboGruppe = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboAutnr = new System.Windows.Forms.ComboBox();
            this.comboAutor = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.labelJugend = new System.Windows.Forms.Label();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitel = new System.Windows.Forms.Label();
            this.panelImport = new System.Windows.Forms.Panel();
            this.panel2.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelGrid.SuspendLayout();
            this.panelDecompress.SuspendLayout();
            this.panelErrorMsg.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelImport.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSave.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.Location = new System.Drawing.Point(4, 316);
            this.btnSave.Margin = new System.Windows.Forms.Padding(1, 3, 2, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(124, 36);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Speichern";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnExit.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.Location = new System.Drawing.Point(4, 4);
            this.btnExit.Margin = new System.Windows.Forms.Padding(1, 3, 2, 3);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(124, 36);
            this.btnExit.TabIndex = 3;
            this.btnExit.Text = "Eingabe beenden";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnDel
            // 
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnDel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDel.ForeColor = System.Drawing.Color.Black;
            this.btnDel.Location = new System.Drawing.Point(4, 270);
            this.btnDel.Margin = new System.Windows.Forms.Padding(1, 3, 2, 3);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(124, 40);
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "Markierte Zeile\r\nlöschen";
            this.btnDel.UseVisualStyleBackColor = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnDruck
            // 
            this.btnDruck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDruck.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDruck.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnDruck.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDruck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDruck.ForeColor = System.Drawing.Color.Black;
            this.btnDruck.Location = new System.Drawing.Point(4, 149);
            this.btnDruck.Margin = new System.Windows.Forms.Padding(1, 3, 2, 3);
            this.btnDruck.Name = "btnDruck";
            this.btnDruck.Size = new System.Drawing.Size(124, 36);
            this.btnDruck.TabIndex = 5;
            this.btnDruck.Text = "Drucken ...";
            this.btnDruck.UseVisualStyleBackColor = false;
            this.btnDruck.Click += new System.EventHandler(this.btnListe_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Silver;
            this.panel2.Controls.Add(this.btnOrdnerImport);
            this.panel2.Controls.Add(this.panel8);
            this.panel2.Controls.Add(this.btnImport);
            this.panel2.Controls.Add(this.panel7);
            this.panel2.Controls.Add(this.btnInfo);
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Controls.Add(this.btnDel);
            this.panel2.Controls.Add(this.btnSave);
            this.panel2.Controls.Add(this.btnPrintListe);
            this.panel2.Controls.Add(this.btnPreviewListe);
            this.panel2.Controls.Add(this.btnDruck);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.ForeColor = System.Drawing.Color.DarkGray;
            this.panel2.Location = new System.Drawing.Point(854, 74);
            this.panel2.MaximumSize = new System.Drawing.Size(132, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(132, 564);
            this.panel2.TabIndex = 12;
            // 
            // btnOrdnerImport
            // 
            this.btnOrdnerImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOrdnerImport.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnOrdnerImport.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnOrdnerImport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOrdnerImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOrdnerImport.ForeColor = System.Drawing.Color.Black;
            this.btnOrdnerImport.Location = new System.Drawing.Point(4, 447);
            this.btnOrdnerImport.Margin = new System.Windows.Forms.Padding(1, 3, 2, 3);
            this.btnOrdnerImport.Name = "btnOrdnerImport";
            this.btnOrdnerImport.Size = new System.Drawing.Size(124, 42);
            this.btnOrdnerImport.TabIndex = 17;
            this.btnOrdnerImport.Text = "aus Ordner importieren ...";
            this.btnOrdnerImport.UseVisualStyleBackColor = false;
            this.btnOrdnerImport.Click += new System.EventHandler(this.btnOrdnerImport_Click);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.btnExit);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel8.Location = new System.Drawing.Point(0, 518);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(132, 46);
            this.panel8.TabIndex = 16;
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnImport.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnImport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImport.ForeColor = System.Drawing.Color.Black;
            this.btnImport.Location = new System.Drawing.Point(4, 395);
            this.btnImport.Margin = new System.Windows.Forms.Padding(1, 3, 2, 3);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(124, 46);
            this.btnImport.TabIndex = 15;
            this.btnImport.Text = "aus WTZ-Datei Importieren ...";
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // panel7
            // 
            this.panel7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel7.BackColor = System.Drawing.Color.Gray;
            this.panel7.Controls.Add(this.label7);
            this.panel7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panel7.Location = new System.Drawing.Point(0, 367);
            this.panel7.Margin = new System.Windows.Forms.Padding(0, 12, 0, 3);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(131, 22);
            this.panel7.TabIndex = 14;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label7.Location = new System.Drawing.Point(40, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 16);
            this.label7.TabIndex = 11;
            this.label7.Text = "Import";
            // 
            // btnInfo
            // 
            this.btnInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnInfo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnInfo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInfo.ForeColor = System.Drawing.Color.Black;
            this.btnInfo.Location = new System.Drawing.Point(4, 228);
            this.btnInfo.Margin = new System.Windows.Forms.Padding(1, 3, 2, 3);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(124, 36);
            this.btnInfo.TabIndex = 13;
            this.btnInfo.Text = "Info";
            this.btnInfo.UseVisualStyleBackColor = false;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.BackColor = System.Drawing.Color.Gray;
            this.panel5.Controls.Add(this.label6);
            this.panel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panel5.Location = new System.Drawing.Point(0, 121);
            this.panel5.Margin = new System.Windows.Forms.Padding(0, 12, 0, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(132, 22);
            this.panel5.TabIndex = 12;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label6.Location = new System.Drawing.Point(29, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 16);
            this.label6.TabIndex = 11;
            this.label6.Text = "Bildzettel";
            // 
            // btnPrintListe
            // 
            this.btnPrintListe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintListe.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnPrintListe.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnPrintListe.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPrintListe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintListe.ForeColor = System.Drawing.Color.Black;
            this.btnPrintListe.Location = new System.Drawing.Point(4, 28);
            this.btnPrintListe.Margin = new System.Windows.Forms.Padding(1, 3, 2, 3);
            this.btnPrintListe.Name = "btnPrintListe";
            this.btnPrintListe.Size = new System.Drawing.Size(124, 36);
            this.btnPrintListe.TabIndex = 6;
            this.btnPrintListe.Text = "Drucken ...";
            this.btnPrintListe.UseVisualStyleBackColor = false;
            this.btnPrintListe.Click += new System.EventHandler(this.btnPrintListe_Click);
            // 
            // btnPreviewListe
            // 
            this.btnPreviewListe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreviewListe.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnPreviewListe.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnPreviewListe.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPreviewListe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPreviewListe.ForeColor = System.Drawing.Color.Black;
            this.btnPreviewListe.Location = new System.Drawing.Point(4, 70);
            this.btnPreviewListe.Margin = new System.Windows.Forms.Padding(1, 3, 2, 3);
            this.btnPreviewListe.Name = "btnPreviewListe";
            this.btnPreviewListe.Size = new System.Drawing.Size(124, 36);
            this.btnPreviewListe.TabIndex = 7;
            this.btnPreviewListe.Text = "Druckvorschau";
            this.btnPreviewListe.UseVisualStyleBackColor = false;
            this.btnPreviewListe.Click += new System.EventHandler(this.btnPreviewListe_Click);
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.Color.Gray;
            this.panel4.Controls.Add(this.label3);
            this.panel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Margin = new System.Windows.Forms.Padding(0, 12, 0, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(132, 22);
            this.panel4.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label3.Location = new System.Drawing.Point(33, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 16);
            this.label3.TabIndex = 11;
            this.label3.Text = "Bildliste";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.Gray;
            this.panel3.Controls.Add(this.label5);
            this.panel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panel3.Location = new System.Drawing.Point(0, 200);
            this.panel3.Margin = new System.Windows.Forms.Padding(0, 12, 0, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(132, 22);
            this.panel3.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label5.Location = new System.Drawing.Point(15, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 16);
            this.label5.TabIndex = 11;
            this.label5.Text = " Bildeingabe ";
            // 
            // btnImportCancel
            // 
            this.btnImportCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnImportCancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnImportCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnImportCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportCancel.ForeColor = System.Drawing.Color.Black;
            this.btnImportCancel.Location = new System.Drawing.Point(724, 5);
            this.btnImportCancel.Name = "btnImportCancel";
            this.btnImportCancel.Size = new System.Drawing.Size(124, 36);
            this.btnImportCancel.TabIndex = 19;
            this.btnImportCancel.Text = "Import abbrechen";
            this.btnImportCancel.UseVisualStyleBackColor = false;
            this.btnImportCancel.Click += new System.EventHandler(this.btnImportCancel_Click);
            // 
            // btnContImport
            // 
            this.btnContImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnContImport.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnContImport.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnContImport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnContImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnContImport.ForeColor = System.Drawing.Color.Black;
            this.btnContImport.Location = new System.Drawing.Point(464, 5);
            this.btnContImport.Name = "btnContImport";
            this.btnContImport.Size = new System.Drawing.Size(124, 36);
            this.btnContImport.TabIndex = 17;
            this.btnContImport.Text = "Nächster Autor";
            this.btnContImport.UseVisualStyleBackColor = false;
            this.btnContImport.Click += new System.EventHandler(this.btnContImport_Click);
            // 
            // btnImportOk
            // 
            this.btnImportOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnImportOk.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnImportOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnImportOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportOk.ForeColor = System.Drawing.Color.Black;
            this.btnImportOk.Location = new System.Drawing.Point(464, 5);
            this.btnImportOk.Name = "btnImportOk";
            this.btnImportOk.Size = new System.Drawing.Size(124, 36);
            this.btnImportOk.TabIndex = 18;
            this.btnImportOk.Text = "übernehmen";
            this.btnImportOk.UseVisualStyleBackColor = false;
            this.btnImportOk.Click += new System.EventHandler(this.btnImportOk_Click);
            // 
            // btnIgnore
            // 
            this.btnIgnore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIgnore.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnIgnore.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnIgnore.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnIgnore.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIgnore.ForeColor = System.Drawing.Color.Black;
            this.btnIgnore.Location = new System.Drawing.Point(594, 5);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Size = new System.Drawing.Size(124, 36);
            this.btnIgnore.TabIndex = 16;
            this.btnIgnore.Text = "nicht übernehmen";
            this.btnIgnore.UseVisualStyleBackColor = false;
            this.btnIgnore.Click += new System.EventHandler(this.btnIgnore_Click);
            // 
            // panelGrid
            // 
            this.panelGrid.BackColor = System.Drawing.Color.Transparent;
            this.panelGrid.Controls.Add(this.panelDecompress);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.ForeColor = System.Drawing.Color.DarkGray;
            this.panelGrid.Location = new System.Drawing.Point(0, 74);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Padding = new System.Windows.Forms.Padding(1);
            this.panelGrid.Size = new System.Drawing.Size(854, 479);
            this.panelGrid.TabIndex = 13;
            // 
            // panelDecompress
            // 
            this.panelDecompress.BackColor = System.Drawing.Color.Silver;
            this.panelDecompress.Controls.Add(this.labelDecompress);
            this.panelDecompress.Controls.Add(this.progressBar1);
            this.panelDecompress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDecompress.Location = new System.Drawing.Point(1, 432);
            this.panelDecompress.Name = "panelDecompress";
            this.panelDecompress.Size = new System.Drawing.Size(852, 46);
            this.panelDecompress.TabIndex = 0;
            // 
            // labelDecompress
            // 
            this.labelDecompress.AutoSize = true;
            this.labelDecompress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelDecompress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDecompress.ForeColor = System.Drawing.Color.Black;
            this.labelDecompress.Location = new System.Drawing.Point(366, 13);
            this.labelDecompress.Margin = new System.Windows.Forms.Padding(0);
            this.labelDecompress.Name = "labelDecompress";
            this.labelDecompress.Padding = new System.Windows.Forms.Padding(3);
            this.labelDecompress.Size = new System.Drawing.Size(140, 22);
            this.labelDecompress.TabIndex = 3;
            this.labelDecompress.Text = "Entpacke wtz-Datei ...";
            // 
            // progressBar1
            // 
            this.progressBar1.ForeColor = System.Drawing.Color.OrangeRed;
            this.progressBar1.Location = new System.Drawing.Point(8, 9);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.progressBar1.Size = new System.Drawing.Size(323, 26);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 0;
            // 
            // panelErrorMsg
            // 
            this.panelErrorMsg.BackColor = System.Drawing.Color.Gainsboro;
            this.panelErrorMsg.Controls.Add(this.labelErrorMsg);
            this.panelErrorMsg.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelErrorMsg.Location = new System.Drawing.Point(0, 599);
            this.panelErrorMsg.Name = "panelErrorMsg";
            this.panelErrorMsg.Size = new System.Drawing.Size(854, 39);
            this.panelErrorMsg.TabIndex = 1;
            // 
            // labelErrorMsg
            // 
            this.labelErrorMsg.AutoSize = true;
            this.labelErrorMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelErrorMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelErrorMsg.Location = new System.Drawing.Point(2, 7);
            this.labelErrorMsg.Margin = new System.Windows.Forms.Padding(0);
            this.labelErrorMsg.Name = "labelErrorMsg";
            this.labelErrorMsg.Padding = new System.Windows.Forms.Padding(3);
            this.labelErrorMsg.Size = new System.Drawing.Size(57, 22);
            this.labelErrorMsg.TabIndex = 1;
            this.labelErrorMsg.Text = "label7";
            // 
            // labelImport
            // 
            this.labelImport.AutoSize = true;
            this.labelImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelImport.ForeColor = System.Drawing.Color.Black;
            this.labelImport.Location = new System.Drawing.Point(3, 15);
            this.labelImport.Margin = new System.Windows.Forms.Padding(0);
            this.labelImport.Name = "labelImport";
            this.labelImport.Padding = new System.Windows.Forms.Padding(3);
            this.labelImport.Size = new System.Drawing.Size(100, 22);
            this.labelImport.TabIndex = 2;
            this.labelImport.Text = "Importiere ...";
            // 
            // labelLand
            // 
            this.labelLand.AutoSize = true;
            this.labelLand.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLand.Location = new System.Drawing.Point(3, 20);
            this.labelLand.Margin = new System.Windows.Forms.Padding(3);
            this.labelLand.Name = "labelLand";
            this.labelLand.Size = new System.Drawing.Size(38, 16);
            this.labelLand.TabIndex = 0;
            this.labelLand.Text = "Land";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(53, 20);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Bezirk";
            // 
            // comboLand
            // 
            this.comboLand.BackColor = System.Drawing.SystemColors.Window;
            this.comboLand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLand.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboLand.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboLand.Location = new System.Drawing.Point(6, 42);
            this.comboLand.MaximumSize = new System.Drawing.Size(44, 0);
            this.comboLand.Name = "comboLand";
            this.comboLand.Size = new System.Drawing.Size(44, 24);
            this.comboLand.Sorted = true;
            this.comboLand.TabIndex = 2;
            this.comboLand.SelectedIndexChanged += new System.EventHandler(this.comboLand_SelectedIndexChanged);
            // 
            // comboBeznr
            // 
            this.comboBeznr.BackColor = System.Drawing.SystemColors.Window;
            this.comboBeznr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBeznr.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBeznr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBeznr.Location = new System.Drawing.Point(57, 42);
            this.comboBeznr.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.comboBeznr.MaximumSize = new System.Drawing.Size(44, 0);
            this.comboBeznr.Name = "comboBeznr";
            this.comboBeznr.Size = new System.Drawing.Size(44, 24);
            this.comboBeznr.Sorted = true;
            this.comboBeznr.TabIndex = 3;
            this.comboBeznr.SelectedIndexChanged += new System.EventHandler(this.comboBeznr_SelectedIndexChanged);
            // 
            // comboBezirk
            // 
            this.comboBezirk.BackColor = System.Drawing.SystemColors.Window;
            this.comboBezirk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBezirk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBezirk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBezirk.Location = new System.Drawing.Point(101, 42);
            this.comboBezirk.Margin = new System.Windows.Forms.Padding(0, 3, 1, 3);
            this.comboBezirk.MaximumSize = new System.Drawing.Size(150, 0);
            this.comboBezirk.Name = "comboBezirk";
            this.comboBezirk.Size = new System.Drawing.Size(150, 24);
            this.comboBezirk.Sorted = true;
            this.comboBezirk.TabIndex = 4;
            this.comboBezirk.SelectedIndexChanged += new System.EventHandler(this.comboBezirk_SelectedIndexChanged);
            // 
            // comboGrpnr
            // 
            this.comboGrpnr.BackColor = System.Drawing.SystemColors.Window;
            this.comboGrpnr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboGrpnr.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboGrpnr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboGrpnr.Location = new System.Drawing.Point(258, 42);
            this.comboGrpnr.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.comboGrpnr.MaximumSize = new System.Drawing.Size(44, 0);
            this.comboGrpnr.Name = "comboGrpnr";
            this.comboGrpnr.Size = new System.Drawing.Size(44, 24);
            this.comboGrpnr.Sorted = true;
            this.comboGrpnr.TabIndex = 5;
            this.comboGrpnr.SelectedIndexChanged += new System.EventHandler(this.comboGrpnr_SelectedIndexChanged);
            // 
            // comboGruppe
            // 
            this.comboGruppe.BackColor = System.Drawing.SystemColors.Window;
            this.comboGruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboGruppe.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboGruppe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboGruppe.Location = new System.Drawing.Point(302, 42);
            this.comboGruppe.Margin = new System.Windows.Forms.Padding(0, 3, 1, 3);
            this.comboGruppe.MaximumSize = new System.Drawing.Size(189, 0);
            this.comboGruppe.Name = "comboGruppe";
            this.comboGruppe.Size = new System.Drawing.Size(189, 24);
            this.comboGruppe.Sorted = true;
            this.comboGruppe.TabIndex = 6;
            this.comboGruppe.SelectedIndexChanged += new System.EventHandler(this.comboGruppe_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(255, 20);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "Gruppe";
            // 
            // comboAutnr
            // 
            this.comboAutnr.BackColor = System.Drawing.SystemColors.Window;
            this.comboAutnr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAutnr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboAutnr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboAutnr.Location = new System.Drawing.Point(498, 42);
            this.comboAutnr.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.comboAutnr.MaximumSize = new System.Drawing.Size(50, 0);
            this.comboAutnr.Name = "comboAutnr";
            this.comboAutnr.Size = new System.Drawing.Size(50, 24);
            this.comboAutnr.Sorted = true;
            this.comboAutnr.TabIndex = 9;
            this.comboAutnr.SelectedIndexChanged += new System.EventHandler(this.comboAutnr_SelectedIndexChanged);
            // 
            // comboAutor
            // 
            this.comboAutor.BackColor = System.Drawing.SystemColors.Window;
            this.comboAutor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAutor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboAutor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboAutor.Location = new System.Drawing.Point(548, 42);
            this.comboAutor.Margin = new System.Windows.Forms.Padding(0, 3, 1, 3);
            this.comboAutor.MaximumSize = new System.Drawing.Size(200, 0);
            this.comboAutor.Name = "comboAutor";
            this.comboAutor.Size = new System.Drawing.Size(200, 24);
            this.comboAutor.Sorted = true;
            this.comboAutor.TabIndex = 10;
            this.comboAutor.SelectedIndexChanged += new System.EventHandler(this.comboAutor_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(495, 20);
            this.label4.Margin = new System.Windows.Forms.Padding(3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 16);
            this.label4.TabIndex = 11;
            this.label4.Text = "Autor";
            // 
            // labelJugend
            // 
            this.labelJugend.AutoSize = true;
            this.labelJugend.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelJugend.Location = new System.Drawing.Point(765, 45);
            this.labelJugend.Name = "labelJugend";
            this.labelJugend.Size = new System.Drawing.Size(59, 16);
            this.labelJugend.TabIndex = 12;
            this.labelJugend.Text = "Jugend";
            // 
            // panelTop
            // 
            this.panelTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelTop.BackColor = System.Drawing.Color.Transparent;
            this.panelTop.Controls.Add(this.panel6);
            this.panelTop.Controls.Add(this.panel1);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(986, 74);
            this.panelTop.TabIndex = 8;
            // 
            // panel6
            // 
            this.panel6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel6.Location = new System.Drawing.Point(854, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(132, 74);
            this.panel6.TabIndex = 14;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.labelTitel);
            this.panel1.Controls.Add(this.labelJugend);
            this.panel1.Controls.Add(this.comboLand);
            this.panel1.Controls.Add(this.comboAutor);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.labelLand);
            this.panel1.Controls.Add(this.comboBeznr);
            this.panel1.Controls.Add(this.comboAutnr);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.comboGruppe);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.comboBezirk);
            this.panel1.Controls.Add(this.comboGrpnr);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(986, 74);
            this.panel1.TabIndex = 13;
            // 
            // labelTitel
            // 
            this.labelTitel.AutoSize = true;
            this.labelTitel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelTitel.Location = new System.Drawing.Point(3, 0);
            this.labelTitel.Name = "labelTitel";
            this.labelTitel.Size = new System.Drawing.Size(106, 16);
            this.labelTitel.TabIndex = 13;
            this.labelTitel.Text = "Einsendungen";
            // 
            // panelImport
            // 
            this.panelImport.BackColor = System.Drawing.Color.Silver;
            this.panelImport.Controls.Add(this.btnImportOk);
            this.panelImport.Controls.Add(this.btnIgnore);
            this.panelImport.Controls.Add(this.btnImportCancel);
            this.panelImport.Controls.Add(this.labelImport);
            this.panelImport.Controls.Add(this.btnContImport);
            this.panelImport.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelImport.Location = new System.Drawing.Point(0, 553);
            this.panelImport.Name = "panelImport";
            this.panelImport.Size = new System.Drawing.Size(854, 46);
            this.panelImport.TabIndex = 14;
            // 
            // BildeingabeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelImport);
            this.Controls.Add(this.panelErrorMsg);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelTop);
            this.Name = "BildeingabeForm";
            this.Size = new System.Drawing.Size(986, 638);
            this.panel2.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panelGrid.ResumeLayout(false);
            this.panelDecompress.ResumeLayout(false);
            this.panelDecompress.PerformLayout();
            this.panelErrorMsg.ResumeLayout(false);
            this.panelErrorMsg.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelImport.ResumeLayout(false);
            this.panelImport.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnDruck;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panelGrid;
        private System.Windows.Forms.Button btnPreviewListe;
        private System.Windows.Forms.Button btnPrintListe;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnInfo;
        private System.Windows.Forms.Label labelLand;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboLand;
        private System.Windows.Forms.ComboBox comboBeznr;
        private System.Windows.Forms.ComboBox comboBezirk;
        private System.Windows.Forms.ComboBox comboGrpnr;
        private System.Windows.Forms.ComboBox comboGruppe;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboAutnr;
        private System.Windows.Forms.ComboBox comboAutor;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelJugend;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label labelTitel;
        private System.Windows.Forms.Label labelErrorMsg;
        private System.Windows.Forms.Panel panelErrorMsg;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Label labelImport;
        private System.Windows.Forms.Button btnIgnore;
        private System.Windows.Forms.Button btnImportOk;
        private System.Windows.Forms.Button btnContImport;
        private System.Windows.Forms.Button btnImportCancel;
        private System.Windows.Forms.Panel panelImport;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button btnOrdnerImport;
        private System.Windows.Forms.Panel panelDecompress;
        private System.Windows.Forms.Label labelDecompress;
        private System.Windows.Forms.ProgressBar progressBar1;
    }
}
