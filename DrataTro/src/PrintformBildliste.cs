/*
 * Prints or previews a list of one author's pictures for a competition, with a header block and
 * one row, with thumbnail, per picture. The constructor sorts the given list and wires a
 * PrintDocument to the BeginPrint and PrintPage handlers. preview() or printpage() then opens a
 * dialog on that document. BeginPrint resets the page counter, the start row and the hard-margin
 * offsets. PrintPage draws as many rows as fit, records the first row that did not fit in
 * startindex and asks for another page. Errors in each step are passed to the error-log delegate
 * instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using EvvaTor;
using DrataTro.Properties;

namespace DrataTro
{
    public class PrintformBildliste
    {
        /// <summary>
        /// Page being drawn. It is set to 1 in BeginPrint and raised on each overflow; only page 1
        /// gets the header block.
        /// </summary>
        private int pageNumber;
        List<WTBBild> bilder;
        TALDENOAutor autor;
        TALDENOLand land;
        TALDENOBezirk bezirk;
        TALDENOGruppe gruppe;
        Wettbewerb wtb;
        System.Drawing.Printing.PrintDocument printListe;
        Image TALDENOLogo;
        /// <summary>
        /// hardX/hardY are the printer's hard margins, subtracted so coordinates start at the
        /// printable area; they are zero in preview. startindex is the list index where the next
        /// page resumes.
        /// </summary>
        int hardX, hardY, startindex;
        /// <summary>
        /// Read by BeginPrint to choose whether hard margins apply. BeginPrint then resets it to
        /// false, so a later print run of the same document, such as one started from the preview
        /// window's print button, uses the hard margins.
        /// </summary>
        private bool previewstate=true;
        WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);//Errorlog
      
        public PrintformBildliste(List<WTBBild> bilder, Wettbewerb wtb, TALDENOLand land, TALDENOBezirk bezirk, TALDENOGruppe gruppe, TALDENOAutor autor)
        {
            this.bilder = bilder;
            this.wtb = wtb;
            this.autor = autor;
            // Sorts the caller's list itself; row order and page breaks follow this order.
            bilder.Sort(new WTBBildnummerComparer()); //Bilder nach Bildnummer sortieren
            this.land = land;
            this.gruppe = gruppe;
            this.bezirk = bezirk;
            printListe = new System.Drawing.Printing.PrintDocument();
            printListe.BeginPrint += new PrintEventHandler(printListe_BeginPrint);
            printListe.PrintPage += new PrintPageEventHandler(printListe_PrintPage);
            // PrintDocument margins are in hundredths of an inch, so this is 0.7 inch on each
            // side.
            printListe.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(70, 70, 70, 70);
            TALDENOLogo = Resources.TALDENO_Logo_bgweiss;
        }

        public void preview()
        {
            try
            {
                if (bilder.Count == 0)
                {
                    MessageBox.Show("Keine Einträge in der Liste. Abbruch");
                    return;
                }
                PrintPreviewDialog dlg;
                previewstate = true;
                dlg = new PrintPreviewDialog();
                dlg.Document = printListe;
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    printListe.Print();
                dlg.Dispose();
                printListe.Dispose();
            }
            catch(Exception exp)
            {
                ERR.Invoke("Fehler beim Drucken", exp, true);
            }
        }

        public void printpage()
        {
            try
            {
                if (bilder.Count == 0)
                {
                    MessageBox.Show("Keine Einträge in der Liste. Abbruch");
                    return;
                }
                PrintDialog dlg;
                // False makes BeginPrint read the printer's hard margins for this run.
                previewstate = false;
                dlg = new PrintDialog();
                dlg.Document = printListe;
                if (dlg.ShowDialog() == DialogResult.OK)
                    printListe.Print();
                dlg.Dispose();
                printListe.Dispose();
            }
            catch (Exception exp)
            {
                ERR.Invoke("Fehler beim Drucken", exp, true);
            }
        }

        private void printListe_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            try
            {
                Graphics g;
                g = e.Graphics;
                Rectangle marginBounds = e.MarginBounds;
                Brush blackBrush = Brushes.Black;

                // Each variable is the left edge of the column drawn at it: Lfnr. at left,
                // Bildnummer at xlnr, Grp. at xbnr, Titel at xgrp and the picture at xtitel. In
                // preview, with margin X 70: 70, 116, 262, 312, 612.
                float left = marginBounds.X - hardX; 
                float xlnr = left + 46;
                float xbnr = xlnr + 146;
                float xgrp = xbnr+50;
                float xtitel = xgrp + 300;
                // Lower edge of the margin area in the same shifted coordinates. On a letter page,
                // 1100 high with 70 margins, this is 960 + 70 = 1030.
                float bottom=marginBounds.Height + marginBounds.Y - hardY;

                float yPos = marginBounds.Y - hardY;
                float lineSpace = 1.1F;
                Font br = new Font("Arial", 11, FontStyle.Bold);
                Font noBr = new Font("Arial", 11);
                
                if (pageNumber == 1) //Kopfzeilen nur bei Seite 1
                {
                    int logosize = 40;
                    // Logo scaled to 40 high, keeping its aspect ratio with integer division: a
                    // 200×100 logo gives 80×40. It is right-aligned at the margin.
                    Size sz = new Size(logosize * TALDENOLogo.Width / TALDENOLogo.Height, logosize);
                    g.DrawImage(TALDENOLogo, new RectangleF(marginBounds.Right - hardX - sz.Width, yPos, sz.Width, sz.Height));

                    string titeltext = "Bildliste für " + wtb.Titel;
                    g.DrawString(titeltext, br, blackBrush, left, yPos);
                    yPos += br.GetHeight()*2;

                    g.DrawString("Land\t" + land.ID, noBr, blackBrush, left, yPos);
                    g.DrawString(land.Landname, noBr, blackBrush, xbnr, yPos);
                    yPos += noBr.GetHeight() * lineSpace;

                    // Numbers are zero-padded: group 5 prints as "05", author 7 as "007".
                    g.DrawString("Bezirk\t" + bezirk.Nummer.ToString().PadLeft(2, '0'), noBr, blackBrush, left, yPos);
                    g.DrawString(bezirk.Name, noBr, blackBrush, xbnr, yPos);
                    yPos += noBr.GetHeight() * lineSpace;

                    g.DrawString("Gruppe\t" + gruppe.Nummer.ToString().PadLeft(2, '0'), noBr, blackBrush, left, yPos);
                    g.DrawString(gruppe.Name, noBr, blackBrush, xbnr, yPos);
                    yPos += noBr.GetHeight() * lineSpace;

                    g.DrawString("Autor\t" + autor.Nummer.ToString().PadLeft(3, '0'), noBr, blackBrush, left, yPos);
                    g.DrawString(autor.Name1 + ", " + autor.Vorname, noBr, blackBrush, xbnr, yPos);
                    // The "(Jugend)" marker depends on the first picture of the sorted list only.
                    // It is drawn in bold directly after the measured name.
                    if (bilder.Count > 0)
                        if (bilder[0].isJugend)
                        {
                            SizeF sz1=g.MeasureString(autor.Name1 + ", " + autor.Vorname, noBr);
                            g.DrawString(" (Jugend)", br, blackBrush, xbnr+sz1.Width,yPos);
                        }
                    yPos += noBr.GetHeight() * lineSpace*2;
                }

                // The column headings are repeated on every page, below the header block on page
                // 1.
                g.DrawString("Lfnr.", br, blackBrush, left, yPos);
                g.DrawString("Bildnummer", br, blackBrush, xlnr, yPos);
                g.DrawString("Grp.", br, blackBrush, xbnr, yPos);
                g.DrawString("Titel", br, blackBrush, xgrp, yPos);
                g.DrawString("Bild", br, blackBrush, xtitel, yPos);
                yPos += noBr.GetHeight()+5;
                g.DrawLine(Pens.DarkGray, left, yPos, marginBounds.Width + left, yPos);
                yPos += 5;

                
                // Rows resume at startindex. Rows marked isNew are skipped and use no space.
                for (int i = startindex; i < bilder.Count; i++)
                {
                    WTBBild wb = bilder[i];
                    if (!wb.isNew)
                    {
                        // Row height estimate: the thumbnail height, or one text line without a
                        // thumbnail. The 5-unit gaps and the two-line missing-file text are not
                        // counted.
                        float newPos = yPos;

                        if (wb.Thumbnail != null)
                            newPos += wb.Thumbnail.Height;
                        else
                            newPos += noBr.GetHeight();

                        // Example: bottom 1030 leaves room below 1019. At yPos 900 a 120-high
                        // thumbnail gives 1020, so the row moves to the next page.
                        if (newPos < bottom-11)
                        {
                            g.DrawString(wb.LfNr.ToString(), noBr, blackBrush, left, yPos);
                            g.DrawString(wb.Bildnummer, noBr, blackBrush, xlnr, yPos);
                            g.DrawString(wb.BildGruppeID, noBr, blackBrush, xbnr+8, yPos);
                            g.DrawString(wb.Titel, noBr, blackBrush, xgrp, yPos);
                            // Picture column has three cases: thumbnail, file named but not
                            // loaded, or no file at all.
                            if (wb.Datei.Length > 0)
                            {
                                if (wb.Thumbnail != null)
                                {
                                    // The thumbnail's pixel Width and Height are used directly as
                                    // page units.
                                    g.DrawImage(wb.Thumbnail, new RectangleF(xtitel, yPos, wb.Thumbnail.Width, wb.Thumbnail.Height));
                                    yPos += wb.Thumbnail.Height+5;
                                }
                                else
                                {
                                    g.DrawString("Datei " + wb.Datei + "\nnicht vorhanden!", br, blackBrush, xtitel, yPos);
                                    yPos += br.GetHeight() * 2 + 5;
                                }
                            }
                            else
                            {
                                g.DrawString("Keine Datei", noBr, blackBrush, xtitel, yPos);
                                yPos += noBr.GetHeight()+5;
                            }
                            g.DrawLine(Pens.DarkGray, left, yPos, marginBounds.Width + left, yPos);
                            yPos += 5;
                        }
                        else
                        {
                            yPos = marginBounds.Y - hardY;
                            // The row that did not fit is not drawn. The next PrintPage call
                            // starts with it, and HasMorePages makes PrintDocument raise PrintPage
                            // again.
                            startindex = i;
                            pageNumber++;
                            e.HasMorePages = true;
                            break;
                        }
                    }
                }
                br.Dispose();
                noBr.Dispose();
                }
            catch (Exception exp)
            {
                ERR.Invoke("Fehler beim Drucken", exp, true);
            }
        }

        /// <summary>
        /// Runs before each print run, including each preview rendering, so every run starts at
        /// page 1 with the first row.
        /// </summary>
        private void printListe_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                pageNumber = 1;

                startindex = 0;
                if (previewstate)
                {
                    hardX = 0;
                    hardY = 0;
                }
                else
                {
                    // Hard margins are floats in hundredths of an inch, truncated to int here.
                    hardX = (int)printListe.DefaultPageSettings.HardMarginX;
                    hardY = (int)printListe.DefaultPageSettings.HardMarginY;
                }
                previewstate = false;

            }
            catch (Exception exp)
            {
                ERR.Invoke("Fehler beim Drucken", exp, true);
            }
        }
    }
}
