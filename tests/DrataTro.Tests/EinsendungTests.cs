/*
 * Exercises WTBEinsendung directly through the same call sequence the entry form uses. The
 * sequence is: build a submission for one author, read its saved rows with getBilder, append rows
 * with newBildrow, set group and title, then call checkAnzahl followed by saveBilder. xUnit
 * creates a new class instance per test, so wtb, taldeno and meldungen start fresh each time;
 * meldungen collects every FalscheAnzahlStruct the submission reports through its callback.
 * Picture files are faked by three-byte files in the competition's Bilder folder, which makes
 * their creation, replacement and deletion observable with File.Exists. The copy test uses real
 * JPEGs from jpeg to check scaling.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using EvvaTor;
using Xunit;

namespace DrataTro.Tests
{
    /// <summary>
    /// WTBEinsendung so, wie BildeingabeForm sie benutzt: neue Zeile anhängen, Bildgruppe und
    /// Titel eintragen, Anzahl prüfen, speichern, löschen.
    /// </summary>
    public class EinsendungTests
    {
        private Wettbewerb wtb;
        private TALDENOData taldeno;
        /// <summary>
        /// One entry is added per checkAnzahl call. After two checks, the report of the second,
        /// failing check sits at index 1.
        /// </summary>
        private List<FalscheAnzahlStruct> meldungen = new List<FalscheAnzahlStruct>();

        /// <summary>
        /// Builds a fresh competition in the given counting mode, either "Thema" or "Gruppe", plus
        /// a one-author register. It then returns that author's submission, which has no rows yet.
        /// </summary>
        private WTBEinsendung neueEinsendung(string zaehlmodus)
        {
            // Themen 1 (Anzahl 2) und 2 (Anzahl 1); Autor 012 (ID 1) in DE 0507, also Bildnummern DE-gg-0507012-nn
            wtb = TestUmgebung.NeuerWettbewerb(zaehlmodus: zaehlmodus, anzahl1: 2, anzahl2: 1);
            taldeno = new TestUmgebung.Register().Land("DE", "Deutschland").Bezirk(1, "DE", 5, "Bezirk Fünf")
                .Gruppe(1, 1, 7, "Gruppe Sieben").Autor(1, 1, 12, "Meier", "Anna").Importieren();
            return leseEinsendung();
        }

        /// <summary>
        /// wie BildeingabeForm.readEntries: Einsendung des Autors aus der Bilderdatenbank
        /// </summary>
        private WTBEinsendung leseEinsendung()
        {
            WTBEinsendung einsendung = new WTBEinsendung(wtb, taldeno, taldeno.getAutorByID(1), delegate(FalscheAnzahlStruct f) { meldungen.Add(f); });
            // Fills Bilder from this author's database rows, so a later read sees what an earlier
            // save wrote.
            einsendung.getBilder(false);
            return einsendung;
        }

        /// <summary>
        /// wie BildeingabeForm.addNewEntry und die Eingabe im Grid
        /// </summary>
        private WTBBild eintragen(WTBEinsendung einsendung, string gruppe, string titel)
        {
            // The row is added to Bilder explicitly, as the grid does, before group and title are
            // set. The group is what fixes the picture number.
            WTBBild bild = einsendung.newBildrow();
            einsendung.Bilder.Add(bild);
            bild.BildGruppeID = gruppe;
            bild.Titel = titel;
            return bild;
        }

        /// <summary>
        /// wie BildeingabeForm.saveBilder: erst die Anzahl prüfen, dann speichern
        /// </summary>
        private void speichern(WTBEinsendung einsendung)
        {
            // The check runs first, so a count error throws before saveBilder runs. This is why
            // the count tests find an empty database.
            einsendung.checkAnzahl();
            einsendung.saveBilder();
        }

        private DataTable zeilen()
        {
            return wtb.getBilderByAutor(1);
        }

        [Fact]
        public void Speichern_bildet_Bildnummern_und_schreibt_Bilder_db()
        {
            WTBEinsendung einsendung = neueEinsendung("Thema");
            eintragen(einsendung, "11", "Wald");
            eintragen(einsendung, "21", "Gesicht");

            speichern(einsendung);

            // One check gives exactly one report, and here its isFalsch is false.
            Assert.False(einsendung.FalscheAnzahl);
            Assert.False(Assert.Single(meldungen).isFalsch);
            DataTable dt = zeilen();
            Assert.Equal(2, dt.Rows.Count);
            // The number joins the land, the group id, the district 05, the group 07 and the
            // author 012, then the running number. The first row gets 01 and the second gets 02.
            Assert.Equal("DE-11-0507012-01", dt.Rows[0]["BILD_NUMMER"].ToString());
            Assert.Equal("Wald", dt.Rows[0]["BILD_TITEL"].ToString());
            Assert.Equal("DE-21-0507012-02", dt.Rows[1]["BILD_NUMMER"].ToString());
            Assert.All(einsendung.Bilder, b => Assert.True(b.isSaved));
            // der Autor ist in das lokale Register des Wettbewerbs übertragen
            Assert.True(wtb.LocalTALDENO.Autoren.ContainsKey(1));
            // Reading the submission back yields the titles in entry order, which shows the rows
            // were stored.
            Assert.Equal(new[] { "Wald", "Gesicht" }, leseEinsendung().Bilder.ConvertAll(b => b.Titel).ToArray());
        }

        [Fact]
        public void Zu_viele_Bilder_je_Thema_melden_FalscheAnzahl_und_speichern_nichts()
        {
            WTBEinsendung einsendung = neueEinsendung("Thema");
            // Groups 21 and 22 both belong to theme 2, which allows one picture. Two pictures
            // exceed that limit, so the check throws and reports theme 2 with the same message
            // text, which names the theme.
            eintragen(einsendung, "21", "Eins");
            eintragen(einsendung, "22", "Zwei");

            FalscheAnzahlException ex = Assert.Throws<FalscheAnzahlException>(() => speichern(einsendung));

            Assert.True(einsendung.FalscheAnzahl);
            FalscheAnzahlStruct meldung = Assert.Single(meldungen);
            Assert.True(meldung.isFalsch);
            Assert.Equal("2", meldung.themaid);
            Assert.Equal(ex.Message, meldung.msg);
            Assert.Contains("Mensch", ex.Message);
            // The exception stops speichern before saveBilder, so nothing is written.
            Assert.Equal(0, zeilen().Rows.Count);
        }

        [Fact]
        public void Zu_viele_Bilder_je_Bildgruppe_melden_FalscheAnzahl_und_speichern_nichts()
        {
            WTBEinsendung einsendung = neueEinsendung("Gruppe");
            // Here the limit is counted per picture group, so Max is 6 instead of 3 for the same
            // theme counts.
            Assert.Equal(6, einsendung.Max);
            // je Bildgruppe gilt die Anzahl ihres Themas: 21 und 22 je ein Bild sind erlaubt
            eintragen(einsendung, "21", "Eins");
            eintragen(einsendung, "22", "Zwei");
            einsendung.checkAnzahl();
            Assert.False(einsendung.FalscheAnzahl);

            // A second picture in group 21 exceeds that group's limit of one. Its report is the
            // second one collected, because the earlier checkAnzahl made the first.
            eintragen(einsendung, "21", "Drei");
            FalscheAnzahlException ex = Assert.Throws<FalscheAnzahlException>(() => speichern(einsendung));

            Assert.True(einsendung.FalscheAnzahl);
            Assert.True(meldungen[1].isFalsch);
            Assert.Equal("2", meldungen[1].themaid);
            // The message names the offending picture group by its id and title.
            Assert.Contains("21 Mensch - Farbe", ex.Message);
            Assert.Equal(0, zeilen().Rows.Count);
        }

        [Fact]
        public void Eintrag_ohne_Titel_wirft_FalscheBilddaten_und_nur_die_gueltigen_werden_gespeichert()
        {
            WTBEinsendung einsendung = neueEinsendung("Thema");
            eintragen(einsendung, "11", "Wald");
            // The empty title makes this row invalid, even though the counts are within their
            // limits.
            eintragen(einsendung, "12", "");
            Assert.True(einsendung.hasInvalidEntries);

            // The exception names the invalid row by its picture number, yet the valid row is
            // still written with its number 01.
            FalscheBilddatenException ex = Assert.Throws<FalscheBilddatenException>(() => speichern(einsendung));

            Assert.Contains("DE-12-0507012-02", ex.Message);
            DataRow zeile = Assert.Single(zeilen().Rows.Cast<DataRow>());
            Assert.Equal("DE-11-0507012-01", zeile["BILD_NUMMER"].ToString());
        }

        [Fact]
        public void removeBildEntry_loescht_Zeile_und_Datei_und_nur_mit_ausListe_den_Listeneintrag()
        {
            WTBEinsendung einsendung = neueEinsendung("Thema");
            WTBBild eins = eintragen(einsendung, "11", "Wald");
            WTBBild zwei = eintragen(einsendung, "12", "Wiese");
            string dateiEins = bilddatei(eins);
            string dateiZwei = bilddatei(zwei);
            speichern(einsendung);
            Assert.Equal(2, zeilen().Rows.Count);

            // das Grid entfernt die Zeile selbst (UserDeletingRow)
            einsendung.removeBildEntry(0, false);
            // With ausListe false, the database row and the file are removed, but the list keeps
            // both entries, because the grid removes its own row.
            Assert.Equal(2, einsendung.Bilder.Count);
            Assert.False(File.Exists(dateiEins));
            Assert.Equal("DE-12-0507012-02", Assert.Single(zeilen().Rows.Cast<DataRow>())["BILD_NUMMER"].ToString());

            // Löschen-Knopf (btnDel_Click)
            einsendung.removeBildEntry(1, true);
            Assert.Same(eins, Assert.Single(einsendung.Bilder));
            Assert.False(File.Exists(dateiZwei));
            Assert.Equal(0, zeilen().Rows.Count);
        }

        [Fact]
        public void Autor_ohne_Eintraege_verlaesst_das_lokale_Register_Autor_mit_Eintrag_bleibt()
        {
            wtb = TestUmgebung.NeuerWettbewerb();
            taldeno = TestUmgebung.Register.Standard().Importieren();
            TestUmgebung.NeuesBild(wtb, taldeno, 1001, 1, "11", "Wald");
            wtb.syncTALDENOAutor(1001, taldeno);
            // Author 1000 starts without rows, while author 1001 already has a saved picture that
            // was synced into the local register.
            WTBEinsendung einsendung = new WTBEinsendung(wtb, taldeno, taldeno.getAutorByID(1000), delegate(FalscheAnzahlStruct f) { });
            einsendung.getBilder(false);
            eintragen(einsendung, "21", "Gesicht");
            speichern(einsendung);
            // Saving a row carries author 1000 into the local register.
            Assert.True(wtb.LocalTALDENO.Autoren.ContainsKey(1000));

            // Löschen-Knopf (btnDel_Click), dann Speichern
            einsendung.removeBildEntry(0, true);
            speichern(einsendung);

            // After his only row is deleted and the submission is saved again, author 1000 is
            // dropped from the local register. Author 1001 still owns a row and stays.
            Assert.False(wtb.LocalTALDENO.Autoren.ContainsKey(1000));
            Assert.True(wtb.LocalTALDENO.Autoren.ContainsKey(1001));
        }

        [Fact]
        public void Neue_Zeile_bekommt_die_naechste_LfNr_und_zaehlt_bis_zur_Bildnummer_als_neu()
        {
            WTBEinsendung einsendung = neueEinsendung("Thema");
            // In Thema mode, Max is the sum of both theme counts: 2 + 1 = 3.
            Assert.Equal(3, einsendung.Max);
            eintragen(einsendung, "11", "Wald");
            eintragen(einsendung, "12", "Wiese");
            speichern(einsendung);
            // After deleting running number 1, the list holds only number 2 and no new row.
            einsendung.removeBildEntry(0, true);
            Assert.False(einsendung.hasNewEntry);

            WTBBild neu = einsendung.newBildrow();
            einsendung.Bilder.Add(neu);

            // LfNr continues after the highest number in use, so 2 is followed by 3. ShowNr is 2
            // because the new row is the second entry in the list.
            Assert.Equal(3, neu.LfNr);
            Assert.Equal(2, neu.ShowNr);
            // A row counts as new until it has a picture number. Setting the group forms
            // DE-21-0507012-03 from LfNr 3 and clears the flag.
            Assert.True(einsendung.hasNewEntry);
            neu.BildGruppeID = "21";
            Assert.Equal("DE-21-0507012-03", neu.Bildnummer);
            Assert.False(einsendung.hasNewEntry);
        }

        [Fact]
        public void Neue_Bildgruppe_nach_Titelaenderung_behaelt_die_gespeicherte_Datei_bis_zum_Speichern()
        {
            WTBEinsendung einsendung = neueEinsendung("Thema");
            // The file of the saved row is named after its first picture number.
            string alt = bilddatei(eintragen(einsendung, "11", "Wald"));
            speichern(einsendung);

            // wieder eingelesen: erst der Titel, dann die Bildgruppe geändert, noch nicht gespeichert
            einsendung = leseEinsendung();
            WTBBild bild = einsendung.Bilder[0];
            bild.Titel = "Wald im Herbst";
            bild.BildGruppeID = "12";
            // The changed number does not rename anything yet: the old file stays, and the
            // database row still points to it.
            Assert.True(File.Exists(alt));
            Assert.Equal(Path.GetFileName(alt), zeilen().Rows[0]["BILD_DATEI"].ToString());

            speichern(einsendung);
            // Saving removes the old file and leaves the picture under bild.FullDateiname.
            Assert.False(File.Exists(alt));
            Assert.True(File.Exists(bild.FullDateiname));
        }

        /// <summary>
        /// wie BildeingabeForm.uebernehmeImport: ohne Überschreiben bleibt eine vorhandene Datei
        /// stehen und WTBBildExistsException fragt nach; große Bilder (über 1,25 * MAXPIX) werden
        /// verkleinert, kleine kopiert
        /// </summary>
        [Fact]
        public void Bild_kopieren_ohne_Ueberschreiben_laesst_vorhandene_Dateien_stehen()
        {
            WTBEinsendung einsendung = neueEinsendung("Thema");
            int maxpix = DrataTro.Properties.Settings.Default.MAXPIX;
            // Twice MAXPIX lies above the 1.25 limit and must be scaled down to MAXPIX. Exactly
            // MAXPIX lies below the limit and is copied at its own width.
            foreach (int breite in new[] { maxpix * 2, maxpix })
            {
                string quelle = jpeg(breite, breite * 3 / 4);
                // The target already exists as a three-byte placeholder.
                string ziel = bilddatei(eintragen(einsendung, "11", "Wald " + breite));

                // Without overwriting, the copy throws and leaves the placeholder bytes untouched.
                Assert.Throws<WTBBildExistsException>(() => TALDENOBildFunctions.CopyPicture(quelle, ziel, false, 6000));
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(ziel));

                // With overwriting, the file is replaced. Both sizes end at width MAXPIX: min(2 *
                // MAXPIX, MAXPIX) and min(MAXPIX, MAXPIX).
                TALDENOBildFunctions.CopyPicture(quelle, ziel, true, 6000);
                using (System.Drawing.Image bild = System.Drawing.Image.FromFile(ziel))
                    Assert.Equal(System.Math.Min(breite, maxpix), bild.Width);
            }

            // CopyWebPicture: große und kleine Fassung
            string gross = bilddatei(eintragen(einsendung, "12", "Web"));
            // The small version also exists already, so neither target may change when the call
            // refuses to overwrite.
            string klein = Path.Combine(wtb.Pfad, "Bilder", "klein.jpg");
            File.WriteAllBytes(klein, new byte[] { 1, 2, 3 });
            Assert.Throws<WTBBildExistsException>(() => TALDENOBildFunctions.CopyWebPicture(jpeg(800, 600), gross, klein, false, 400, 400, 100, 100, 90));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(gross));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(klein));
        }

        /// <summary>
        /// ein einfarbiges JPEG der Größe breite x hoehe in einem neuen Ordner
        /// </summary>
        private static string jpeg(int breite, int hoehe)
        {
            // Each call uses a new folder, so the fixed file name never collides between calls.
            string datei = Path.Combine(TestUmgebung.NeuerOrdner(), "Quelle.jpg");
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(breite, hoehe))
                bmp.Save(datei, System.Drawing.Imaging.ImageFormat.Jpeg);
            return datei;
        }

        /// <summary>
        /// legt die Bilddatei des Eintrags im Bildpfad an, wie BildeingabeForm.loadBild
        /// </summary>
        private string bilddatei(WTBBild bild)
        {
            // Writes a three-byte placeholder named after the current picture number and stores
            // only the bare file name in Datei.
            string name = bild.Bildnummer + ".jpg";
            string datei = Path.Combine(wtb.Pfad, "Bilder", name);
            File.WriteAllBytes(datei, new byte[] { 1, 2, 3 });
            bild.Datei = name;
            return datei;
        }
    }
}
