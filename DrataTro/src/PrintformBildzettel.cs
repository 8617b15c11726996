/*
 * Shows a preview of one author's picture labels and prints them, eight to a page in two columns
 * and four rows. The constructor keeps only the saved pictures, sorts a copy of them and picks the
 * number of preview columns from the page count. Preview and printing share one PrintDocument:
 * BeginPrint resets the label cursor and picks the hard-margin offsets, PrintPage places up to
 * eight cells, and zeichneZettel draws each label. vorschauEinpassen recomputes the zoom on Shown
 * and Resize. The four fonts are created here and disposed with the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using EvvaTor;
using DrataTro.Properties;

namespace DrataTro
{
    /// <summary>
    /// Vorschau und Druck der Bildzettel einer Einsendung: ein Zettel je gespeichertem Bild
    /// (Wettbewerb, Bildnummer, Bildgruppe, Titel, Autor mit TALDENO-Nummer), acht Zettel je Seite.
    /// </summary>
    public class PrintformBildzettel : Form
    {
        private const int spalten = 2;
        private const int zeilen = 4;

        /// <summary>
        /// startindex carries the next label between PrintPage calls and is reset in BeginPrint.
        /// </summary>
        private int startindex;
        /// <summary>
        /// Filtered, sorted copy of the pictures, one label per entry.
        /// </summary>
        private List<WTBBild> zettel;
        TALDENOAutor autor;
        TALDENOLand land;
        TALDENOBezirk bezirk;
        TALDENOGruppe gruppe;
        Wettbewerb wtb;
        Image TALDENOLogo;
        Font klein, normal, fett, gross;
        /// <summary>
        /// Offsets subtracted from the margin bounds; zero while previewing, the printer's hard
        /// margins while printing.
        /// </summary>
        int hardX, hardY;
        /// <summary>
        /// True at all times except during printDocument.Print in btnDrucken_Click.
        /// </summary>
        private bool previewstate = true;
        WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);//Errorlog

        private IContainer components;
        private PrintDocument printDocument;
        private PrintDialog printDialog;
        private PrintPreviewControl printPreviewControl;
        private Panel panel1;
        private Button btnDrucken;
        private Button btnSchliessen;

        public PrintformBildzettel(List<WTBBild> bilder, Wettbewerb wtb, TALDENOLand land, TALDENOBezirk bezirk, TALDENOGruppe gruppe, TALDENOAutor autor)
        {
            try
            {
                this.wtb = wtb;
                this.land = land;
                this.bezirk = bezirk;
                this.gruppe = gruppe;
                this.autor = autor;
                // Only saved entries get a label. A copy is sorted, so the caller's list (the
                // grid's rows) keeps its order.
                zettel = bilder.FindAll(delegate(WTBBild b) { return !b.isNew && b.hasData; });
                zettel.Sort(new WTBBildnummerComparer());
                TALDENOLogo = Resources.TALDENO_Logo_bgweiss;
                klein = new Font("Arial", 8);
                normal = new Font("Arial", 10);
                fett = new Font("Arial", 11, FontStyle.Bold);
                gross = new Font("Arial", 16, FontStyle.Bold);

                InitializeComponent();
                printDocument.DefaultPageSettings.Margins = new Margins(50, 50, 50, 50);
                // Ceiling division over eight labels per page: 9 labels give (9 + 7) / 8 = 2
                // pages, and 0 labels give 0, raised to 1 because the empty message still fills
                // one page.
                int seiten = Math.Max(1, (zettel.Count + spalten * zeilen - 1) / (spalten * zeilen));
                // Shows at most three pages side by side.
                printPreviewControl.Columns = Math.Min(seiten, 3);
                btnDrucken.Enabled = zettel.Count > 0;
                Text = "Bildzettel " + autor.Vorname + " " + autor.Name1 + " (" + autor.TALDENONummerLesbar + ")";
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void btnDrucken_Click(object sender, EventArgs e)
        {
            try
            {
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    // Printing uses the printer's hard margins; the preview afterwards again
                    // draws without them.
                    previewstate = false;
                    printDocument.Print();
                    previewstate = true;
                    // Setting DialogResult closes the form when it was opened with ShowDialog.
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                // Restored so that later preview renders again draw without hard margins.
                previewstate = true;
                ERR.Invoke("Fehler beim Drucken der Bildzettel", ex, true);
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
                ERR.Invoke("Fehler beim Schließen", ex, true);
            }
        }

        /// <summary>
        /// Fits the shown pages into the control. The preview image has one pixel per hundredth
        /// of an inch, so the zoom is the free space divided by the page size. AutoZoom is not
        /// used: under Mono it leaves the page at half the available height.
        /// </summary>
        private void vorschauEinpassen(object sender, EventArgs e)
        {
            try
            {
                // PaperSize, not Bounds: Mono's Bounds leaves out the margins.
                PageSettings ps = printDocument.DefaultPageSettings;
                Size seite = ps.Landscape ? new Size(ps.PaperSize.Height, ps.PaperSize.Width) : new Size(ps.PaperSize.Width, ps.PaperSize.Height);
                int spaltenVorschau = printPreviewControl.Columns;
                // With an A4 sheet (827 x 1169 hundredths of an inch) and a 700 x 700 client area
                // with one column: zoomX = (700 - 30 - 10) / 1 / 827 ≈ 0.80 and zoomY = (700 - 47
                // - 30) / 1169 ≈ 0.53, so the height decides.
                double zoomX = (ClientSize.Width - 30.0 - 10.0 * spaltenVorschau) / spaltenVorschau / seite.Width;
                double zoomY = (ClientSize.Height - panel1.Height - 30.0) / seite.Height;
                double zoom = Math.Min(zoomX, zoomY);
                // For a very small window, the zoom is left at its last value instead of shrinking
                // to nearly nothing or going negative.
                if (zoom > 0.05)
                    printPreviewControl.Zoom = zoom;
            }
            catch (Exception ex)
            {
                ERR.Invoke("Fehler bei der Druckvorschau", ex, true);
            }
        }

        private void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            try
            {
                // Every preview render and every print starts from the first label.
                startindex = 0;
                if (previewstate)
                {
                    hardX = 0;
                    hardY = 0;
                }
                else
                {
                    // Hard margins are in hundredths of an inch; the cast drops any fraction.
                    hardX = (int)printDocument.DefaultPageSettings.HardMarginX;
                    hardY = (int)printDocument.DefaultPageSettings.HardMarginY;
                }
            }
            catch (Exception ex)
            {
                ERR.Invoke("Fehler beim Drucken", ex, true);
            }
        }

        /// <summary>
        /// Fills one page with up to spalten x zeilen labels, row by row, and asks for another page
        /// while labels are left.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle marginBounds = e.MarginBounds;
                // When printing on a real printer, the Graphics origin sits at the printable area,
                // so subtracting the hard margins puts the labels at MarginBounds on the paper.
                float left = marginBounds.X - hardX;
                float top = marginBounds.Y - hardY;
                // A4 portrait with 50 margins gives 727 x 1069 bounds, so each cell is 363.5 x
                // 267.25.
                float breite = (float)marginBounds.Width / spalten;
                float hoehe = (float)marginBounds.Height / zeilen;

                if (zettel.Count == 0)
                {
                    g.DrawString("Keine gespeicherten Einträge vorhanden.", fett, Brushes.Black, left, top);
                    e.HasMorePages = false;
                    return;
                }

                // With 10 labels, page one draws indices 0 to 7 and leaves startindex at 8; page
                // two draws labels 8 and 9 in the top row. Cell n = 5 lands in column 5 % 2 = 1
                // and row 5 / 2 = 2.
                for (int n = 0; n < spalten * zeilen && startindex < zettel.Count; n++)
                {
                    float x = left + (n % spalten) * breite;
                    float y = top + (n / spalten) * hoehe;
                    zeichneZettel(g, zettel[startindex], new RectangleF(x, y, breite, hoehe));
                    startindex++;
                }
                e.HasMorePages = startindex < zettel.Count;
            }
            catch (Exception ex)
            {
                // An error ends the print job instead of requesting further pages.
                e.HasMorePages = false;
                ERR.Invoke("Fehler beim Drucken", ex, true);
            }
        }

        /// <summary>
        /// Draws one label inside its cell: a dashed cut frame, the competition title with the
        /// logo, the picture number large, then group, title and author.
        /// </summary>
        private void zeichneZettel(Graphics g, WTBBild wb, RectangleF zelle)
        {
            Pen schnitt = new Pen(Color.DarkGray);
            schnitt.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            g.DrawRectangle(schnitt, zelle.X, zelle.Y, zelle.Width, zelle.Height);
            schnitt.Dispose();

            float x = zelle.X + 12;
            float y = zelle.Y + 10;
            float breite = zelle.Width - 24;
            Brush b = Brushes.Black;

            int logohoehe = 24;
            // Integer arithmetic keeps the logo's aspect ratio at a fixed height, so a 150 x 100
            // logo becomes 24 * 150 / 100 = 36 wide.
            float logobreite = logohoehe * TALDENOLogo.Width / TALDENOLogo.Height;
            g.DrawImage(TALDENOLogo, new RectangleF(zelle.Right - 12 - logobreite, y, logobreite, logohoehe));
            // The title is clipped to two lines of the small font, ending 6 units left of the
            // logo.
            g.DrawString(wtb.Titel, klein, b, new RectangleF(x, y, breite - logobreite - 6, klein.GetHeight() * 2));
            y += logohoehe + 10;

            g.DrawString(wb.Bildnummer, gross, b, x, y);
            if (wb.isJugend)
            {
                SizeF sz = g.MeasureString(wb.Bildnummer, gross);
                // Drawn lower by the height difference between the two fonts, so the smaller text
                // ends at the bottom of the picture number.
                g.DrawString(" (Jugend)", fett, b, x + sz.Width, y + gross.GetHeight() - fett.GetHeight());
            }
            y += gross.GetHeight() + 8;

            WTBGruppe wtbgruppe = wtb.getGruppeByID(wb.BildGruppeID);
            // Shows the group ID with the competition's group name after it, or the ID alone when
            // the competition does not know the group.
            string gruppentext = wb.BildGruppeID + (wtbgruppe != null ? " " + wtbgruppe.Name : "");
            g.DrawString("Bildgruppe", klein, b, x, y);
            y += klein.GetHeight();
            g.DrawString(gruppentext, normal, b, new RectangleF(x, y, breite, normal.GetHeight()));
            y += normal.GetHeight() + 6;

            g.DrawString("Titel", klein, b, x, y);
            y += klein.GetHeight();
            // The title gets room for two lines of bold text; longer titles are clipped.
            g.DrawString(wb.Titel, fett, b, new RectangleF(x, y, breite, fett.GetHeight() * 2));
            y += fett.GetHeight() * 2 + 6;

            g.DrawString("Autor", klein, b, x, y);
            y += klein.GetHeight();
            g.DrawString(autor.Vorname + " " + autor.Name1, normal, b, new RectangleF(x, y, breite, normal.GetHeight()));
            y += normal.GetHeight();
            g.DrawString(autor.TALDENONummerLesbar, normal, b, x, y);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                printDocument.Dispose();
                // The fonts created in the constructor belong to this form and are released here.
                klein.Dispose();
                normal.Dispose();
                fett.Dispose();
                gross.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The preview and the print dialog share the same PrintDocument, so both go through
        /// BeginPrint and PrintPage. AutoZoom is switched off because vorschauEinpassen sets the
        /// zoom.
        /// </summary>
        private void InitializeComponent()
        {
            printDocument = new System.Drawing.Printing.PrintDocument();
            printDialog = new System.Windows.Forms.PrintDialog();
            printPreviewControl = new System.Windows.Forms.PrintPreviewControl();
            panel1 = new System.Windows.Forms.Panel();
            btnDrucken = new System.Windows.Forms.Button();
            btnSchliessen = new System.Windows.Forms.Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // printDocument
            // 
            printDocument.DocumentName = "Bildzettel";
            printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(printDocument_BeginPrint);
            printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printDocument_PrintPage);
            // 
            // printDialog
            // 
            printDialog.Document = printDocument;
            printDialog.UseEXDialog = true;
            // 
            // printPreviewControl
            // 
            printPreviewControl.AutoZoom = false;
            printPreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            printPreviewControl.Document = printDocument;
            printPreviewControl.Location = new System.Drawing.Point(0, 0);
            printPreviewControl.Name = "printPreviewControl";
            printPreviewControl.Size = new System.Drawing.Size(700, 653);
            printPreviewControl.TabIndex = 0;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.Gainsboro;
            panel1.Controls.Add(btnSchliessen);
            panel1.Controls.Add(btnDrucken);
            panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 653);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(700, 47);
            panel1.TabIndex = 1;
            // 
            // btnDrucken
            // 
            btnDrucken.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnDrucken.BackColor = System.Drawing.Color.WhiteSmoke;
            btnDrucken.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            btnDrucken.Location = new System.Drawing.Point(460, 6);
            btnDrucken.Name = "btnDrucken";
            btnDrucken.Size = new System.Drawing.Size(107, 36);
            btnDrucken.TabIndex = 2;
            btnDrucken.Text = "Drucken ...";
            btnDrucken.UseVisualStyleBackColor = false;
            btnDrucken.Click += new System.EventHandler(btnDrucken_Click);
            // 
            // btnSchliessen
            // 
            btnSchliessen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnSchliessen.BackColor = System.Drawing.Color.WhiteSmoke;
            btnSchliessen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnSchliessen.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            btnSchliessen.Location = new System.Drawing.Point(580, 6);
            btnSchliessen.Name = "btnSchliessen";
            btnSchliessen.Size = new System.Drawing.Size(107, 36);
            btnSchliessen.TabIndex = 3;
            btnSchliessen.Text = "Schließen";
            btnSchliessen.UseVisualStyleBackColor = false;
            btnSchliessen.Click += new System.EventHandler(btnSchliessen_Click);
            // 
            // PrintformBildzettel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Gainsboro;
            CancelButton = btnSchliessen;
            ClientSize = new System.Drawing.Size(700, 700);
            Controls.Add(printPreviewControl);
            Controls.Add(panel1);
            Name = "PrintformBildzettel";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Bildzettel";
            Shown += new System.EventHandler(vorschauEinpassen);
            Resize += new System.EventHandler(vorschauEinpassen);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
