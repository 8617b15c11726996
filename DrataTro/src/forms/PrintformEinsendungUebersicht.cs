/*
 * Builds a printable list of submitted pictures per group for one competition, closing with a
 * statistics table of adult and youth counts. The constructor runs the picture queries up front
 * and turns the results into a flat list of PrintZeile rows, and printing then walks that list
 * page by page. preview and printListe set previewstate before starting the PrintDocument.
 * BeginPrint resets the page counter and row cursor and picks the margin offsets, and each
 * PrintPage call draws rows from the saved cursor until the next row would overflow. The final
 * status row triggers the statistics table and a live author count from the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using EvvaTor;
namespace DrataTro.forms
{
    
    public partial class PrintformEinsendungUebersicht : Form
    {
        /// <summary>
        /// An exception anywhere here, including one from the queries or from a repeated group id
        /// in Gruppenidliste, is logged by the catch, and building stops at that point.
        /// </summary>
        internal PrintformEinsendungUebersicht(Wettbewerb wtb,TALDENOData taldeno,
                            List<string> Gruppenidliste, EinsendungUebersicht.Jugendfilter Jugendfilter,
                            TALDENOLand land, TALDENOBezirk bezirk, TALDENOGruppe gruppe,string whereTaldeno)
        {
            try
            {
                akLand = land;
                akBezirk = bezirk;
                akGruppe = gruppe;
                this.whereTaldeno = whereTaldeno;
                this.taldeno = taldeno;
         

                // The heading repeated on later pages names the narrowest given scope: group, else
                // district, else land, and with none of them it is just the prefix. The group and
                // district forms also read land and bezirk, so those must be non-null when a
                // narrower scope is given.
                headerZeile = "Einsendeliste ";
                if (akGruppe != null)
                {
                    headerZeile += "Fotogruppe " + gruppe.Name + " (" + land.ID + "-" + bezirk.NummerAsString + gruppe.NummerAsString + ")";
                }
                else if (akBezirk != null)
                {
                    headerZeile += "Bezirk " + bezirk.Name + " (" + land.ID + "-" + bezirk.NummerAsString + ")";
                }
                else if (land != null)
                {
                    headerZeile += "Land " + land.Landname + " (" + land.ID + ")";
                }

                this.gruppenidliste = Gruppenidliste;
                this.wtb = wtb;
                this.jugendfilter = Jugendfilter;

                InitializeComponent();
                printZeilen = new List<PrintZeile>();
                // Font index 0 is body text, 1 is bold for group titles, totals and table
                // headings, and 2 is the size used to measure header and footer text.
                font = new Font[3];

                font[0] = new Font("Arial", 11, FontStyle.Regular);
                font[1] = new Font("Arial", 11, FontStyle.Bold);
                font[2] = new Font("Arial", 10, FontStyle.Regular);

                // These are column x positions, filled per page in printDocument_PrintPage because
                // they depend on the margins.
                x = new int[4];
                int Anzahljugendloops = 0;

                // Sets how many passes each group gets: two for mitJugend (adults, then youth) and
                // one otherwise. Every branch sets hasJugend, so readBilder always filters on
                // BILD_JUGEND and the statistics show separate youth and adult author counts.
                switch (jugendfilter)
                {
                    case EinsendungUebersicht.Jugendfilter.mitJugend:
                        hasJugend = true;
                        Anzahljugendloops = 2;
                        break;
                    case EinsendungUebersicht.Jugendfilter.nurJugend:
                        hasJugend = true;
                        Anzahljugendloops = 1;
                        break;
                    default:
                        hasJugend = true;
                        Anzahljugendloops = 1;
                        break;
                }

                statistik = new Dictionary<string, WTBGruppenStatistik>();

                // Each group yields one block per pass: a bold title, a rule, one row per picture,
                // a rule, and a bold count line.
                foreach (string gruppeid in gruppenidliste)
                {
                    WTBGruppe wtbGruppe = wtb.getGruppeByID(gruppeid);
                    statistik.Add(gruppeid, new WTBGruppenStatistik(wtbGruppe));
                    for (int i = 0; i < Anzahljugendloops; i++)
                    {
                        // Pass 0 is youth only under nurJugend, and pass 1 is always youth.
                        // isJugend is a field that readBilder reads, so it has to be set before
                        // that call.
                        if (i == 0 && jugendfilter == EinsendungUebersicht.Jugendfilter.nurJugend)
                            isJugend = true;
                        else if (i == 1)
                            isJugend = true;
                        else
                            isJugend = false;

                        var bilder = readBilder(gruppeid);

                        string text = wtbGruppe.WtbGruppennameLang;
                        if (isJugend)
                        {
                            text += " (Jugend)";
                            // Under mitJugend, each group's entry gets AnzahlErw from pass 0 and
                            // AnzahlJgd from pass 1. Under the single-pass filters, only one of
                            // them is set here.
                            statistik[gruppeid].AnzahlJgd = bilder.Count;

                        }
                        else
                            statistik[gruppeid].AnzahlErw = bilder.Count;
                        printZeilen.Add(new PrintZeile(PrintZeile.linetyp.text, text, 1, 1.2, 1.0, 0));
                        // Rules advance only 0.2 lines, so the next text sits just below the drawn
                        // line.
                        printZeilen.Add(new PrintZeile(PrintZeile.linetyp.line, "", 0, 0.2, 1.2, 0));
                        foreach (WTBBild bild in bilder)
                        {
                            // The four rows of one picture share a line: the first three have
                            // Abstand 0 and keep y, and columns 0 to 3 place the number, title,
                            // author and file state side by side.
                            printZeilen.Add(new PrintZeile(PrintZeile.linetyp.text, bild.Bildnummer, 0, 0.0, 0.0, 0));
                            printZeilen.Add(new PrintZeile(PrintZeile.linetyp.text, bild.Titel, 0, 0.0, 0.0, 1));
                            text = bild.Autorname + "  " + bild.Autorvorname;
                            printZeilen.Add(new PrintZeile(PrintZeile.linetyp.text, text, 0, 0.0, 0.0, 2));
                            // For the file state, an empty Datei gives "ohne Datei"; otherwise the
                            // file is looked up under wtb.Bildpfad and reported as present or
                            // missing.
                            if (bild.Datei.Length > 0)
                                if (File.Exists(wtb.Bildpfad + "\\" + bild.Datei))
                                    text = "mit Datei";
                                else
                                    text = "Datei fehlt!";
                            else
                                text = "ohne Datei";
                            // Only this last row advances y, by 1.2 lines. Its MinAbstand of 3.0
                            // ends the page when y plus three line heights passes the bottom
                            // bound.
                            printZeilen.Add(new PrintZeile(PrintZeile.linetyp.text, text, 0, 1.2, 3.0, 3));

                        }
                        printZeilen.Add(new PrintZeile(PrintZeile.linetyp.line, "", 0, 0.2, 1.2, 0));
                        // For the plural suffix, 1 gives "1 Einsendung", while 0 and 2 give "0
                        // Einsendungen" and "2 Einsendungen".
                        text = bilder.Count.ToString() + " Einsendung";
                        if (bilder.Count != 1)
                            text += "en";
                        // The count line leaves 3.6 lines before the next block and asks for 7.0
                        // lines of room, so the next group begins on a new page when fewer than
                        // seven lines remain.
                        printZeilen.Add(new PrintZeile(PrintZeile.linetyp.text, text, 1, 3.6, 7.0, 0));
                    }


                }
                // The statistics block takes 8.6 lines for its headings, totals and author counts
                // plus 1.2 lines per group. With 4 groups, the status row demands 13.4 free lines,
                // or it moves to a new page.
                double minabstand = 1.2 * gruppenidliste.Count + 8.6;
                // The status row draws nothing itself. Reaching it in the page loop sets
                // statistikprint, and its MinAbstand decides whether the table follows on this
                // page or the next.
                printZeilen.Add(new PrintZeile(PrintZeile.linetyp.status, "", 0, 0.0, minabstand, 0));
                brush = Brushes.Black;
                pen = Pens.Black;
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Drucken", ex, true);
            }
        }
        /// <summary>
        /// Shows the print preview; previewstate tells BeginPrint to use zero hard margins for the
        /// preview render. If the dialog returns OK, the document is printed with previewstate
        /// cleared so the printer's hard margins apply.
        /// </summary>
        public void preview()
        {
            try
            {
                previewstate = true;
                if (printPreviewDialog.ShowDialog() == DialogResult.OK)
                {
                    previewstate = false;
                    printDocument.Print();
                }
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Drucken", ex, true);
            }
        }

        /// <summary>
        /// Prints after the printer dialog is confirmed; previewstate false makes BeginPrint take
        /// the printer's hard margins.
        /// </summary>
        public void printListe()
        {
            try
            {
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    previewstate = false;
                    printDocument.Print();
                }
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Drucken", ex, true);
            }
        }

        /// <summary>
        /// Runs at the start of each render, preview or print, so pagination restarts at page 1 and
        /// row 0 every time.
        /// </summary>
        private void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            try
            {
                pagenumber = 1;
                zeilenindex = 0;
                // Margins are in hundredths of an inch: left 65, right 65, top 70, bottom 90. The
                // footer is drawn below the bottom bound, in this margin.
                printDocument.DefaultPageSettings.Margins = new Margins(65, 65, 70, 90); //Ränder

                // Preview graphics start at the paper corner, while printer graphics start at the
                // hard-margin origin, so the printer offsets are subtracted later in PrintPage.
                // previewstate is cleared here so a following real print uses the printer values.
                if (previewstate)
                {
                    hardX = 0;
                    hardY = 0;
                    previewstate = false;
                }
                else
                {
                    hardX = (int)printDocument.DefaultPageSettings.HardMarginX;
                    hardY = (int)printDocument.DefaultPageSettings.HardMarginY;
                }
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Drucken", ex, true);
            }
        }

        /// <summary>
        /// Draws one page: the full header block on page 1 or the running heading afterwards, then
        /// the page footer, then rows from zeilenindex onward until one leaves too little room, and
        /// finally the statistics table if the status row was reached without a break. Setting
        /// e.HasMorePages makes the PrintDocument call this again for the next page.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                /*  y ist die Zeile in der gedruckt wird
                    w ist eine flexible Werksvariable */

                string w = "";
                Rectangle marginBounds = e.MarginBounds;
                pagebreak = false;
                SizeF textSize;
                int xright = marginBounds.Right - hardX;
                // Column positions are measured from the left margin. With a left bound of 65 and
                // no hard margin they are 65, 210, 490 and 690.
                x[0] = marginBounds.Left - hardX;
                x[1] = x[0] + 145;
                x[2] = x[1] + 280;
                x[3] = x[2] + 200;
                y = marginBounds.Top - hardY;
                Graphics graph = e.Graphics;
                textSize = graph.MeasureString("J", font[0]);
                // One line height is the measured height of a single character in the body font,
                // and every spacing value in PrintZeile is a multiple of it.
                int lineheight = (int)textSize.Height;
                // The page number sits two line heights below the margin bound, in the bottom
                // margin area.
                int yfooter = marginBounds.Bottom + lineheight * 2 - hardY;

                if (pagenumber == 1)
                {   //Headerzeile, Logo und Drucktagebereich sind durch den Rand frei
                    Image logo = DrataTro.Properties.Resources.TALDENO_Logo_bgweiss;
                    int logoheight = 40;
                    // The logo is scaled to 40 units high with its aspect ratio kept and
                    // right-aligned at xright; for example, a 300 by 100 image becomes 120 by 40.
                    Size logosize = new Size(logoheight * logo.Width / logo.Height, logoheight);
                    graph.DrawImage(logo, xright - logosize.Width, y, logosize.Width, logosize.Height);

                    w = "Einsendungen für " + wtb.Titel;
                    graph.DrawString(w, font[1], brush, x[0], y);
                    y += lineheight;
                    graph.DrawString(DateTime.Now.ToShortDateString(), font[0], brush, x[0], y);
                    y += lineheight * 2;
                    if (akLand != null)
                    {
                        graph.DrawString(akLand.ID + " " + akLand.Landname, font[0], brush, x[0], y);
                        y += lineheight;
                    }
                    if (akBezirk != null)
                    {
                        graph.DrawString(akBezirk.NummerAsString + " " + akBezirk.Name, font[0], brush, x[0], y);
                        y += lineheight;
                    }
                    if (akGruppe != null)
                    {
                        graph.DrawString(akGruppe.NummerAsString + " " + akGruppe.Name, font[0], brush, x[0], y);
                        y += lineheight;
                        w = akGruppe.Vorname + " " + akGruppe.Name1 + " ";
                        if (akGruppe.Tel.Length > 3)
                            w += " Tel.: " + akGruppe.Tel;
                        if (akGruppe.Email.Length > 3)
                            w += "  Email: " + akGruppe.Email;
                        graph.DrawString(w, font[0], brush, x[0], y);
                        y += lineheight;
                    }
                    // Leaves a gap of 2.4 lines between the header block and the first list row.
                    y += (int)(lineheight * 2.4);
                }
                else
                {
                    textSize = graph.MeasureString(headerZeile, font[2]);
                    // The running heading is drawn one line height above y, in the top margin, and
                    // the list then starts 1.2 lines lower.
                    graph.DrawString(headerZeile, font[0], Brushes.Black, x[0], y - lineheight);
                    y += (int)(lineheight * 1.2);   // Text im Kopf etwas höher

                }
                // FooterZeile für alle Seiten gleich
                w = "Seite " + pagenumber.ToString();
                textSize = graph.MeasureString(w, font[2]);
                // Centres the page number horizontally between the margins.
                graph.DrawString(w, font[0], brush, (marginBounds.Width - (int)textSize.Width) / 2 + x[0], yfooter);

                //nun kommen Zeilen Infozeilen (Text und Line sind fertig), Status wird gleich nach dem Loop gedruckt
                for (int rowindex = zeilenindex; rowindex < printZeilen.Count; rowindex++)
                {
                    // Each row is drawn first and the room check comes after, so the row that
                    // triggers a break is already on this page.
                    PrintZeile zeile = printZeilen[rowindex];
                    if (zeile.Typ == PrintZeile.linetyp.text)
                    {
                        graph.DrawString(zeile.Text, font[zeile.Fontnr], Brushes.Black, x[zeile.Spalte], y);
                        statistikprint = false;
                    }
                    else if (zeile.Typ == PrintZeile.linetyp.line)
                    {
                        statistikprint = false;
                        graph.DrawLine(Pens.Black, x[0], y, xright, y);
                    }
                    else
                    {   //Statistikzeile
                        // statistikprint is still true after the loop only when the status row,
                        // the last in the list, was the last row handled.
                        statistikprint = true;
                    }


                    // This is the page break test: if y plus MinAbstand line heights passes the
                    // bottom bound, the page ends. For example, line height 18, y 1000, bottom
                    // 1050 and MinAbstand 3.0 give 1054 > 1050, so the next page resumes at the
                    // following row.
                    if (y + zeile.MinAbstand * lineheight > marginBounds.Bottom)
                    {//Druck abschließen e.HasMorePages = true =>  printDocument_PrintPage aufrufen  
                        e.HasMorePages = true;
                        pagenumber += 1;
                        // When the status row itself breaks, zeilenindex equals the list length.
                        // The next call's loop then runs no rows and keeps statistikprint true, so
                        // the table is drawn alone on the new page.
                        zeilenindex = rowindex + 1;
                        pagebreak = true;
                        break;
                    }
                    y += (int)(lineheight * zeile.Abstand);
                }

                // The statistics table centres its headings on offsets 100, 200 and 300 from x[0]
                // and right-aligns the figures to the same offsets, with one row per group and a
                // bold total row.
                if (statistikprint && !pagebreak)
                {
                    y += (int)(lineheight * 2.4);
                    float xstat;
                    int x1 = 100, x2 = 200, x3 = 300;
                    textSize = graph.MeasureString("Erw.", font[1]);
                    xstat = x[0] + x1 - textSize.Width / 2;
                    graph.DrawString("Erw.", font[1], Brushes.Black, new PointF(xstat, y));
                    textSize = graph.MeasureString("Jgd.", font[1]);
                    xstat = x[0] + x2 - textSize.Width / 2;
                    graph.DrawString("Jgd.", font[1], Brushes.Black, new PointF(xstat, y));
                    textSize = graph.MeasureString("Summe.", font[1]);
                    xstat = x[0] + x3 - textSize.Width / 2;
                    graph.DrawString("Summe", font[1], Brushes.Black, new PointF(xstat, y));
                    y += (int)(lineheight * 1.2);
                    graph.DrawLine(Pens.Black, x[0], y, xright, y);
                    y += (int)(lineheight * 0.2);
                    int erw = 0, jgd = 0, gesamt = 0, sum = 0;
                    foreach (string gruppeid in gruppenidliste)
                    {
                        erw += statistik[gruppeid].AnzahlErw;
                        jgd += statistik[gruppeid].AnzahlJgd;
                        // The per-group sum of adult and youth counts is added to gesamt for the
                        // total row.
                        sum = statistik[gruppeid].AnzahlErw + statistik[gruppeid].AnzahlJgd;
                        gesamt += sum;
                        graph.DrawString(gruppeid, font[0], Brushes.Black, x[0], y);
                        textSize = graph.MeasureString(statistik[gruppeid].AnzahlErw.ToString(), font[0]);
                        xstat = x[0] + x1 - textSize.Width;
                        graph.DrawString(statistik[gruppeid].AnzahlErw.ToString(), font[0], Brushes.Black, xstat, y);
                        textSize = graph.MeasureString(statistik[gruppeid].AnzahlJgd.ToString(), font[0]);
                        xstat = x[0] + x2 - textSize.Width;
                        graph.DrawString(statistik[gruppeid].AnzahlJgd.ToString(), font[0], Brushes.Black, xstat, y);
                        textSize = graph.MeasureString(sum.ToString(), font[0]);
                        xstat = x[0] + x3 - textSize.Width;
                        graph.DrawString(sum.ToString(), font[0], Brushes.Black, xstat, y);

                        y += (int)(lineheight * 1.2);

                    }
                    graph.DrawLine(Pens.Black, x[0], y, xright, y);
                    y += (int)(0.2 * lineheight);

                    textSize = graph.MeasureString(erw.ToString(), font[1]);
                    xstat = x[0] + x1 - textSize.Width;
                    graph.DrawString(erw.ToString(), font[1], Brushes.Black, xstat, y);
                    textSize = graph.MeasureString(jgd.ToString(), font[1]);
                    xstat = x[0] + x2 - textSize.Width;
                    graph.DrawString(jgd.ToString(), font[1], Brushes.Black, xstat, y);
                    textSize = graph.MeasureString(gesamt.ToString(), font[1]);
                    xstat = x[0] + x3 - textSize.Width;
                    graph.DrawString(gesamt.ToString(), font[1], Brushes.Black, xstat, y);
                    y += (int)(lineheight * 2.4);
                    // Author counts are queried afresh each time the table is drawn, so a preview
                    // and a later print each run the queries.
                    autorenZaehlen();
                    // With hasJugend, youth and adult author counts are shown on two lines;
                    // otherwise a single combined count is shown.
                    if (hasJugend)
                    {

                        graph.DrawString("Jugendliche Autoren:", font[0], brush, x[0], y);
                        textSize = graph.MeasureString(autorJZ.ToString(), font[0]);
                        xstat = x[0] + x3 - textSize.Width;  //rechtsbündig bis  Summe
                        graph.DrawString(autorJZ.ToString(), font[0], brush, xstat, y);
                        y += (int)(lineheight * 1.2);


                        graph.DrawString("Erwachsene Autoren:", font[0], brush, x[0], y);
                        textSize = graph.MeasureString(autorEZ.ToString(), font[0]);
                        xstat = x[0] + x3 - textSize.Width;  //rechtsbündig bis  Summe
                        graph.DrawString(autorEZ.ToString(), font[0], brush, xstat, y);

                    }
                    else
                    {

                        graph.DrawString("Autoren:", font[0], brush, x[0], y);
                        textSize = graph.MeasureString(autorAZ.ToString(), font[0]);
                        xstat = x[0] + x3 - textSize.Width;  //rechtsbündig bis  Summe
                        graph.DrawString(autorAZ.ToString(), font[0], brush, xstat, y);

                    }
                }
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Drucken", ex, true);
            }
        }


        /// <summary>
        /// Loads the pictures of one group in BILD_NUMMER order, filtered by the current isJugend
        /// field when hasJugend is set. Errors are logged, and null is returned instead of a list.
        /// </summary>
        private List<WTBBild> readBilder(string gruppeid)
        {
            List<WTBBild> bilder = new List<WTBBild>();
            try
            {
                string wherebsw = "";
                // whereTaldeno is inserted as raw SQL and must be a complete condition without
                // "where". gruppeid is escaped by doubling single quotes.
                if (whereTaldeno.Length > 0)
                    wherebsw = " AND " + whereTaldeno;
                string gruppeidSql = (gruppeid ?? "").Replace("'", "''");
                string sqlbilder = "";
                bilder.Clear();
                if (hasJugend)
                {
                    if (isJugend)
                        sqlbilder = " where BILD_GRUPPE_ID='" + gruppeidSql + "'" + wherebsw + " AND BILD_JUGEND ='1' order by BILD_NUMMER";
                    else
                        sqlbilder = " where BILD_GRUPPE_ID='" + gruppeidSql + "'" + wherebsw + " AND BILD_JUGEND !='1' order by BILD_NUMMER";
                }
                else
                {
                    sqlbilder = " where BILD_GRUPPE_ID='" + gruppeidSql + "'" + wherebsw + " order by BILD_NUMMER";
                }

                // wtb.getBilder receives only the where and order clause, and each returned row
                // becomes a WTBBild.
                DataTable tabBilder = wtb.getBilder(sqlbilder);
                if (tabBilder.Rows.Count > 0)
                    foreach (DataRow row in tabBilder.Rows)
                    {
                        bilder.Add(new WTBBild(row, wtb, taldeno, false));
                    }
                return bilder;
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Lesen der Bilder", ex, true);
                return null;
            }
        }

        /// <summary>
        /// Counts distinct authors within whereTaldeno by grouping pictures on AUT_ID and taking
        /// the number of result rows. It stores youth and adult counts, or one combined count, in
        /// the fields the statistics table reads. Exceptions are rethrown to the page handler,
        /// which logs them.
        /// </summary>
        private void autorenZaehlen()
        {
            try
            {
                DataTable tabAutoren;
                string wherebsw = "";
                string sqlAutoren = "";
                if (hasJugend)
                {

                    sqlAutoren = "select AUT_ID from BILDER where ";
                    if (whereTaldeno.Length > 0)
                    {
                        sqlAutoren = sqlAutoren + whereTaldeno + " AND ";
                    }

                    // For example, with whereTaldeno empty the query reads "select AUT_ID from
                    // BILDER where  BILD_JUGEND='1' group by AUT_ID".
                    sqlAutoren += " BILD_JUGEND='1' group by AUT_ID";
                    tabAutoren = wtb.Sqlite.executeQuery(sqlAutoren);
                    autorJZ = tabAutoren.Rows.Count;

                    sqlAutoren = "select BILD_ID from BILDER where ";
                    if (whereTaldeno.Length > 0)
                    {
                        sqlAutoren = sqlAutoren + whereTaldeno + " AND ";
                    }

                    sqlAutoren += " BILD_JUGEND!='1' group by AUT_ID";


                    tabAutoren = wtb.Sqlite.executeQuery(sqlAutoren);
                    autorEZ = tabAutoren.Rows.Count;


                }
                else
                {

                    // Without hasJugend, a where clause is added only when whereTaldeno is set.
                    sqlAutoren = "select BILD_ID from BILDER ";
                    if (whereTaldeno.Length > 0)
                    {
                        wherebsw = " where " + whereTaldeno;
                        sqlAutoren = sqlAutoren + wherebsw;
                    }

                    sqlAutoren += " group by AUT_ID";

                    tabAutoren = wtb.Sqlite.executeQuery(sqlAutoren);
                    autorAZ = tabAutoren.Rows.Count;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Releases the PrintDocument when a print job ends.
        /// </summary>
        private void printDocument_EndPrint(object sender, PrintEventArgs e)
        {
            try
            {
                printDocument.Dispose();
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Drucken", ex, true);
            }
        }

    }
}
