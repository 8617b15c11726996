/*
 * Shows one picture entry as a row of bordered cells: running number, picture number, group
 * choice, title, thumbnail, status icon and add/delete buttons. The constructor builds the
 * controls, copies the entry's values into them and then calls checkStatus. Editing the title
 * writes it straight back to the entry. Double-clicking the add or delete cell copies a chosen
 * JPEG into the picture folder or deletes the stored file. Each of these paths ends in
 * checkStatus, which sets the status icon, thumbnail and delete button from the entry.
 */
using EvvaTor;
using DrataTro.forms.sub;
using DrataTro.Properties;
using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DrataTro.forms
{
    /// <summary>
    /// Bildzeile für grafische Darstellung der Bildauswahl
    /// </summary>
    public class BildPanel : UserControl
    {
        /// <summary>
        /// The entry this row edits; the handlers write the title and file name into it directly.
        /// </summary>
        private WTBBild bild;   //Die zugehörige WTB_Bild-Klasse
        private System.ComponentModel.IContainer components = null;
        private Label labelLfnr;
        private Label labelTALDENONummer;
        private ComboBox comboThema;
        private BorderPanel bpLfnr;
        private BorderPanel bp2;
        private BorderPanel bp3;
        private BorderPanel bp4;
        private TextBox tbTitel;
        private BorderPanel bp5;
        private BorderPanel bpStatus;
        private BorderPanel bp7;
        private Panel panelAddPic;
        private Panel panelDelpic;
        private Panel panel3;
        private PictureBox picBox;
        /// <summary>
        /// Both file handlers pass their exceptions here instead of letting them escape the event.
        /// </summary>
        private WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="bild">Das zur Grafik gehörige WTB_Bild.</param>
        public BildPanel(WTBBild bild)
        {
            InitializeComponent();
            this.bild = bild;
            // Must run after bild is assigned. checkStatus then shows the entry's state, also
            // when an empty title fires no TextChanged.
            fillForm();
            checkStatus();
        }

        /// <summary>
        /// Füllt die Controls des Form ein.
        /// </summary>
        private void fillForm()
        {
            labelLfnr.Text = bild.LfNr.ToString();
            labelTALDENONummer.Text = bild.Bildnummer;
            // Assigning a different text fires tbTitel_TextChanged, which writes the same title
            // back and calls checkStatus.
            tbTitel.Text = bild.Titel;
            // The combo lists the groups of the entry's parent; the display and value member
            // strings must match property names of those group objects.
            comboThema.DataSource = bild.wtb.WtbGruppen;
            comboThema.DisplayMember = "WtbGruppennameLang";
            comboThema.ValueMember = "ID";
        }

        /// <summary>
        /// Anklicken des +Bild Feldes im Wettbewerb
        /// Nachdem ein Bild ausgewählt wurde, wird es sofort an den Ort kopiert, wo es erwartet wird.
        /// Soll das Bild nicht hineinkopiert werden muss man auf cancel klicken.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelAddPic_DoubleClick(object sender, EventArgs e)
        {
            OpenFileDialog ofd = null;
            try
            {
                bool picDelete = false;

                //Wenn es schon eine Bilddatei gibt -> Sicherheitsnachfrage
                if (bild.Datei.Length > 0 && File.Exists(bild.FullDateiname))
                {
                    if (MessageBox.Show(
                        "Zu diesem Eintrag gibt es bereits eine Datei.\n" +
                        "Ok überschreibt die vorhandene Datei",
                        "Datei existiert", 
                        MessageBoxButtons.OKCancel, 
                        MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                    {    
                        return;
                    }
                    picDelete = true;
                }

                //Die richtige Datei muss erst ausgewählt werden
                ofd = new OpenFileDialog();
                ofd.Filter = "JPEG (*.JPEG, *.JPG)|*.jpg;*.jpeg";
                //zuletzt gewählter Pfad wird direkt wieder gewählt
                string savePath = Settings.Default.LastPictureImportPath;
                ofd.InitialDirectory = savePath;

                //Die Datei die lokal ausgewählt wurde kommt in die Zielbibliothek
                if (ofd.ShowDialog() == DialogResult.Cancel) return;
                FileInfo source = new FileInfo(ofd.FileName);
                // Stops before copying if the chosen file no longer exists.
                if (!source.Exists) return;
                //Bearbeiteter Pfad wird für den nächten Aufruf gespeichert
                Settings.Default.LastPictureImportPath = source.DirectoryName;

                //gewählte Datei wird kopiert
                FileInfo target= new FileInfo(
                    bild.wtb.Bildpfad + "\\" +
                    bild.Bildnummer +
                    source.Extension);

                this.Cursor = Cursors.WaitCursor;
                // The target is wtb.Bildpfad plus Bildnummer plus the source extension, e.g.
                // number A12 and photo.JPG give Bildpfad\A12.JPG. picDelete tells CopyPicture that
                // an older file was there, and the MAXPIX setting is passed through.
                TALDENOBildFunctions.CopyPicture(
                    source, target, picDelete, Settings.Default.MAXPIX);

                // Only the bare file name is stored; FullDateiname is used to find it again. If
                // the copy throws, Datei keeps its old value.
                bild.Datei = target.Name;

            }
            catch (Exception ex)
            {
                ERR.Invoke("Bild konnte nicht geladen werden\n", ex, true);
            }
            finally
            {
                // The finally block also runs on every early return, including both cancels, so
                // the status is refreshed, the cursor reset and the dialog disposed in every path.
                checkStatus();
                this.Cursor = Cursors.Default;
                if (ofd != null) ofd.Dispose();
            }
        }

        /// <summary>
        /// Doppelklick löscht die Datei.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelDelpic_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // With no stored name nothing is deleted and nothing changes; checkStatus has also
                // disabled this cell in that case.
                if (bild.Datei.Length > 0)
                {
                    File.Delete(bild.FullDateiname);
                    // Clearing Datei makes checkStatus hide the thumbnail and disable the delete
                    // button. If the file is already missing, only the name is cleared.
                    bild.Datei = "";
                    checkStatus();
                }
            }
            catch(Exception ex)
            {
                // If the delete throws, Datei keeps its name and the status is not refreshed.
                ERR.Invoke("Bild konnte nicht gelöscht werden", ex, true);
            }        
        }

        /// <summary>
        /// Grafikzeile ist 30 Pix hoch oder so hoch wie das Bild plus Rand. 
        /// </summary>
        private void setSize()
        {
            int hoehe = 30;
            
            if (bild.Datei.Length > 0)
            {
                // Expects picBox.Image to be set whenever Datei is non-empty, as checkStatus does;
                // a 60 px thumbnail gives a 62 px row.
                hoehe = picBox.Image.Height + 2;           //Height + 2 Padding
            }
            Size = new Size(Width, hoehe);
            Update();
        }

        /// <summary>
        /// A new entry gets no icon and returns before the picture part, so its thumbnail and
        /// delete cell keep their previous state. Otherwise the icon is OK when valid and saved,
        /// Neu when valid but unsaved, and a warning when invalid. The picture part shows the
        /// thumbnail if the file exists, the warning icon if only the name is left, and disables
        /// delete when no name is stored.
        /// </summary>
        private void checkStatus()
        {
            //Grundstatus untersuchen
            if (bild.isNew)
            {
                bpStatus.BackgroundImage = null;
                return;
            }
            if (bild.isValid)
            {
                if (bild.isSaved)
                {
                    bpStatus.BackgroundImage = Resources.OkIcon;
                }
                else
                {
                    bpStatus.BackgroundImage = Resources.NeuIcon;
                }

            }
            else
            {
                bpStatus.BackgroundImage = Resources.WarnIcon;
            }

            //Bildstatus untersuchen
            //Wenn es eine Datei gibt -> anzeigen
            if (bild.Datei.Length > 0)
            {
                panelDelpic.Enabled = true;
                if (File.Exists(bild.FullDateiname))
                {
                    picBox.Image = bild.Thumbnail;
                }
                else
                {
                    picBox.Image = Resources.WarnIcon;
                }
            }
            else
            {
                picBox.Image = null;
                panelDelpic.Enabled = false;
            }
                
        }


        private void tbTitel_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke updates the entry, so its validity and saved flags may change and
            // the status icon is recomputed.
            bild.Titel = tbTitel.Text;
            checkStatus();
        }

        private void comboGruppe_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The cells are docked left and added to Controls in reverse order, so they run left to
        /// right from bpLfnr to bp7. The 852 px width is the sum of the cell widths:
        /// 26+126+210+240+124+30+96.
        /// </summary>
        private void InitializeComponent()
        {
            this.bp7 = new BorderPanel();
            this.panelAddPic = new Panel();
            this.panel3 = new Panel();
            this.panelDelpic = new Panel();
            this.bpStatus = new BorderPanel();
            this.bp5 = new BorderPanel();
            this.picBox = new PictureBox();
            this.bp4 = new BorderPanel();
            this.tbTitel = new TextBox();
            this.bp3 = new BorderPanel();
            this.comboThema = new ComboBox();
            this.bp2 = new BorderPanel();
            this.labelTALDENONummer = new Label();
            this.bpLfnr = new BorderPanel();
            this.labelLfnr = new Label();
            this.bp7.SuspendLayout();
            this.bp5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
            this.bp4.SuspendLayout();
            this.bp3.SuspendLayout();
            this.bp2.SuspendLayout();
            this.bpLfnr.SuspendLayout();
            this.SuspendLayout();
            // 
            // bp7
            // 
            this.bp7.BackColor = Color.WhiteSmoke;
            this.bp7.Bordercolor = Color.Gold;
            this.bp7.BorderWidth = 1;
            this.bp7.Controls.Add(this.panelAddPic);
            this.bp7.Controls.Add(this.panel3);
            this.bp7.Controls.Add(this.panelDelpic);
            this.bp7.Dock = DockStyle.Left;
            this.bp7.Location = new Point(756, 0);
            this.bp7.Name = "bp7";
            this.bp7.Padding = new Padding(2);
            this.bp7.Size = new Size(96, 30);
            this.bp7.TabIndex = 12;
            // 
            // panelAddPic
            // 
            this.panelAddPic.BackgroundImage = Resources.Photo;
            this.panelAddPic.BackgroundImageLayout = ImageLayout.Center;
            this.panelAddPic.Location = new Point(0, 1);
            this.panelAddPic.Name = "panelAddPic";
            this.panelAddPic.Size = new Size(28, 28);
            this.panelAddPic.TabIndex = 0;
            this.panelAddPic.DoubleClick += new EventHandler(this.panelAddPic_DoubleClick);
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = Resources.EntryX;
            this.panel3.BackgroundImageLayout = ImageLayout.Center;
            this.panel3.Location = new Point(66, 1);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(28, 28);
            this.panel3.TabIndex = 3;
            // 
            // panelDelpic
            // 
            this.panelDelpic.BackgroundImage = Resources.PhotoX;
            this.panelDelpic.BackgroundImageLayout = ImageLayout.Center;
            this.panelDelpic.Location = new Point(30, 1);
            this.panelDelpic.Name = "panelDelpic";
            this.panelDelpic.Size = new Size(28, 28);
            this.panelDelpic.TabIndex = 1;
            this.panelDelpic.DoubleClick += new EventHandler(this.panelDelpic_DoubleClick);
            // 
            // bpStatus
            // 
            this.bpStatus.BackColor = Color.WhiteSmoke;
            this.bpStatus.BackgroundImageLayout = ImageLayout.Center;
            this.bpStatus.Bordercolor = Color.Gold;
            this.bpStatus.BorderWidth = 1;
            this.bpStatus.Dock = DockStyle.Left;
            this.bpStatus.Location = new Point(726, 0);
            this.bpStatus.Name = "bpStatus";
            this.bpStatus.Padding = new Padding(2);
            this.bpStatus.Size = new Size(30, 30);
            this.bpStatus.TabIndex = 11;
            // 
            // bp5
            // 
            this.bp5.BackColor = Color.WhiteSmoke;
            this.bp5.Bordercolor = Color.Gold;
            this.bp5.BorderWidth = 1;
            this.bp5.Controls.Add(this.picBox);
            this.bp5.Dock = DockStyle.Left;
            this.bp5.Location = new Point(602, 0);
            this.bp5.Name = "bp5";
            this.bp5.Padding = new Padding(1);
            this.bp5.Size = new Size(124, 30);
            this.bp5.TabIndex = 10;
            // 
            // picBox
            // 
            this.picBox.BackgroundImageLayout = ImageLayout.Center;
            this.picBox.Dock = DockStyle.Fill;
            this.picBox.Location = new Point(1, 1);
            this.picBox.Name = "picBox";
            this.picBox.Size = new Size(122, 28);
            this.picBox.TabIndex = 0;
            this.picBox.TabStop = false;
            // 
            // bp4
            // 
            this.bp4.BackColor = Color.WhiteSmoke;
            this.bp4.Bordercolor = Color.Red;
            this.bp4.BorderWidth = 1;
            this.bp4.Controls.Add(this.tbTitel);
            this.bp4.Dock = DockStyle.Left;
            this.bp4.Location = new Point(362, 0);
            this.bp4.Name = "bp4";
            this.bp4.Padding = new Padding(2, 4, 2, 4);
            this.bp4.Size = new Size(240, 30);
            this.bp4.TabIndex = 9;
            // 
            // tbTitel
            // 
            this.tbTitel.BorderStyle = BorderStyle.None;
            this.tbTitel.Dock = DockStyle.Fill;
            this.tbTitel.Location = new Point(2, 4);
            this.tbTitel.MaxLength = 40;
            this.tbTitel.Name = "tbTitel";
            this.tbTitel.Size = new Size(236, 19);
            this.tbTitel.TabIndex = 0;
            this.tbTitel.TextChanged += new EventHandler(this.tbTitel_TextChanged);
            // 
            // bp3
            // 
            this.bp3.BackColor = Color.WhiteSmoke;
            this.bp3.Bordercolor = Color.Red;
            this.bp3.BorderWidth = 1;
            this.bp3.Controls.Add(this.comboThema);
            this.bp3.Dock = DockStyle.Left;
            this.bp3.Location = new Point(152, 0);
            this.bp3.Margin = new Padding(0);
            this.bp3.Name = "bp3";
            this.bp3.Padding = new Padding(2);
            this.bp3.Size = new Size(210, 30);
            this.bp3.TabIndex = 8;
            // 
            // comboThema
            // 
            this.comboThema.Dock = DockStyle.Top;
            this.comboThema.FlatStyle = FlatStyle.Flat;
            this.comboThema.FormattingEnabled = true;
            this.comboThema.Location = new Point(2, 2);
            this.comboThema.Name = "comboThema";
            this.comboThema.Size = new Size(206, 28);
            this.comboThema.TabIndex = 5;
            this.comboThema.SelectedIndexChanged += new EventHandler(this.comboGruppe_SelectedIndexChanged);
            // 
            // bp2
            // 
            this.bp2.BackColor = Color.WhiteSmoke;
            this.bp2.Bordercolor = Color.Red;
            this.bp2.BorderWidth = 1;
            this.bp2.Controls.Add(this.labelTALDENONummer);
            this.bp2.Dock = DockStyle.Left;
            this.bp2.Location = new Point(26, 0);
            this.bp2.Margin = new Padding(0);
            this.bp2.Name = "bp2";
            this.bp2.Padding = new Padding(2, 4, 2, 4);
            this.bp2.Size = new Size(126, 30);
            this.bp2.TabIndex = 7;
            // 
            // labelTALDENONummer
            // 
            this.labelTALDENONummer.AutoSize = true;
            this.labelTALDENONummer.BackColor = Color.WhiteSmoke;
            this.labelTALDENONummer.Dock = DockStyle.Top;
            this.labelTALDENONummer.Location = new Point(2, 4);
            this.labelTALDENONummer.Name = "labelTALDENONummer";
            this.labelTALDENONummer.Size = new Size(112, 20);
            this.labelTALDENONummer.TabIndex = 3;
            this.labelTALDENONummer.Text = "TALDENONummer";
            // 
            // bpLfnr
            // 
            this.bpLfnr.BackColor = Color.WhiteSmoke;
            this.bpLfnr.Bordercolor = Color.Red;
            this.bpLfnr.BorderWidth = 1;
            this.bpLfnr.Controls.Add(this.labelLfnr);
            this.bpLfnr.Dock = DockStyle.Left;
            this.bpLfnr.Location = new Point(0, 0);
            this.bpLfnr.Margin = new Padding(0);
            this.bpLfnr.Name = "bpLfnr";
            this.bpLfnr.Padding = new Padding(2, 4, 2, 4);
            this.bpLfnr.Size = new Size(26, 30);
            this.bpLfnr.TabIndex = 6;
            // 
            // labelLfnr
            // 
            this.labelLfnr.AutoSize = true;
            this.labelLfnr.BackColor = Color.WhiteSmoke;
            this.labelLfnr.Dock = DockStyle.Top;
            this.labelLfnr.Location = new Point(2, 4);
            this.labelLfnr.Margin = new Padding(0);
            this.labelLfnr.Name = "labelLfnr";
            this.labelLfnr.Size = new Size(27, 20);
            this.labelLfnr.TabIndex = 1;
            this.labelLfnr.Text = "Nr";
            this.labelLfnr.TextAlign = ContentAlignment.TopCenter;
            // 
            // BildPanel
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Gainsboro;
            this.Controls.Add(this.bp7);
            this.Controls.Add(this.bpStatus);
            this.Controls.Add(this.bp5);
            this.Controls.Add(this.bp4);
            this.Controls.Add(this.bp3);
            this.Controls.Add(this.bp2);
            this.Controls.Add(this.bpLfnr);
            this.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(0);
            this.Name = "BildPanel";
            this.Size = new Size(852, 30);
            this.bp7.ResumeLayout(false);
            this.bp5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
            this.bp4.ResumeLayout(false);
            this.bp4.PerformLayout();
            this.bp3.ResumeLayout(false);
            this.bp2.ResumeLayout(false);
            this.bp2.PerformLayout();
            this.bpLfnr.ResumeLayout(false);
            this.bpLfnr.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
